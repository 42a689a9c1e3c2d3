namespace Twins.Thumbnails
{
	/// <summary>
	/// Represents the thumbnail size. The grid is 0-512.
	/// </summary>
    public enum ThumbnailSize
	{
		/// <summary>
		/// Values are edge lengths in pixels; Unknown means no size is set.
		/// </summary>
		Unknown = 0,
		VeryLow = 32,
		Low = 64,
		Normal = 128,
		High = 256,
        VeryHigh = 512
	}
}
