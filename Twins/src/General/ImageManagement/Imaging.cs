using System.Drawing.Imaging;

namespace Twins.General.ImageManagement
{
	/// <summary>
	/// Image encoding helpers.
	/// </summary>
	public static class Imaging
	{
		/// <summary>
		/// Returns the encoder for the format, or null when none is installed.
		/// </summary>
		public static ImageCodecInfo GetCodecFromFormat(ImageFormat format)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
				if (codec.FormatID == format.Guid)
					return codec;
			return null;
		}
	}
}
