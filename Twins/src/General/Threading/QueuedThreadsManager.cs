#region Using directives

using System.Threading;

#endregion

namespace Twins.General.Threading
{
	/// <summary>
	/// Declares the abort method option.
	/// </summary>
	public enum AbortMethods
	{
		/// <summary>
		/// Choice between a forced abort and a gentler stop.
		/// </summary>
		Aggresive,
		Soft
	}

	/// <summary>
	/// Represents a queued-thread. 
	/// </summary>
	public interface IQueuedThread
	{
		/// <summary>
		/// Thread that runs this queued work.
		/// </summary>
		Thread Instance { get; }
		QueuedThreadState State { get; }
	}
}
