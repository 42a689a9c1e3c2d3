namespace Twins.Thumbnails
{
	/// <summary>
	/// Represents the thumbnails horizontal alignment options.
	/// </summary>
	public enum HorizontalAlignmentTypes
	{
		/// <summary>
		/// Horizontal placement of an element within its area.
		/// </summary>
		Left,
		Center,
		Right
	}
}
