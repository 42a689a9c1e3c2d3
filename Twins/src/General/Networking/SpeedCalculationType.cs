namespace Twins.General.Networking
{
    /// <summary>
    /// Declares the type of calculation the Socket Monitoring service needs to perform.
    /// </summary>
    public enum SpeedCalculationType
	{
		/// <summary>
		/// Overall measures across the whole session; Instantaneous measures the current rate.
		/// </summary>
		Overall,
		Instantaneous
	}
}
