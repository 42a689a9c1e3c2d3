/*
 * Names file event kinds; None, the first member, is the enum's zero default.
 */
#region Using directives

using System.Drawing.Imaging;
using System.Timers;
using Twins.General.Compression;
using Twins.General.Networking;
using Twins.General.Threading;
using System.Runtime.CompilerServices;

#endregion

namespace Twins.General
{
	public enum FileEventType
	{
		None,
		Deleted,
		Changed,
		Moved,
		Copied
	}
}
