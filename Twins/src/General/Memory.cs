using System;

namespace Twins.General
{
	/// <summary>
	/// Memory helpers.
	/// </summary>
	public static class Memory
	{
		/// <summary>
		/// Disposes the object when it is disposable; null is ignored.
		/// </summary>
		public static void DisposeObject(object obj)
		{
			var disposable = obj as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}
}
