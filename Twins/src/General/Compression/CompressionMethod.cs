namespace Twins.General.Compression
{
	/// <summary>
	/// Specifies the compression method.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// NotDefined means no compression method has been chosen.
		/// </summary>
		NotDefined,
		GZip,
		Deflate
	}
}
