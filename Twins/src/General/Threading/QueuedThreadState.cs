namespace Twins.General.Threading
{
	/// <summary>
	/// State of a queued thread.
	/// </summary>
	public enum QueuedThreadState
	{
		Queued,
		Running,
		Completed,
		Aborted
	}
}
