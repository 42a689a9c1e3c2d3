namespace Twins.Thumbnails
{
	/// <summary>
	/// Represents the thumbnail quality. The grid is 0-100.
	/// </summary>
	public enum ThumbnailQuality
	{
		/// <summary>
		/// Values are passed straight to the JPEG encoder as quality percentages.
		/// </summary>
		VeryLow = 10,
		Low = 30,
		Normal = 60,
		High = 90,
		VeryHigh = 100,
	}
}
