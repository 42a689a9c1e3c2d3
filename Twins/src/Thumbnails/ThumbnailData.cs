using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace Twins.Thumbnails
{
	/// <summary>
	/// One entry of the thumbnails index: the image, the size and frame of its preview and where
	/// the preview is kept.
	/// </summary>
	public class ThumbnailData
	{
		/// <summary>
		/// Used by the serializer when the index is read back.
		/// </summary>
		public ThumbnailData()
		{
		}

		public ThumbnailData(FileInfo file, Size size, int frame)
		{
			Path = file.FullName;
			Size = size;
			Frame = frame;
			LastWrite = file.LastWriteTimeUtc;
		}

		public string Path { get; set; }

		public Size Size { get; set; }

		public int Frame { get; set; }

		/// <summary>
		/// Last write time of the image when its preview was made.
		/// </summary>
		public DateTime LastWrite { get; set; }

		/// <summary>
		/// Whether the last request made the preview anew.
		/// </summary>
		[XmlIgnore]
		public bool ProcessedNow { get; set; }

		/// <summary>
		/// The preview file in the thumbnails folder.
		/// </summary>
		public string ThumbnailPath
		{
			get { return ThumbnailsManager.ThumbnailsFolder + GetHashCode().ToString("x8") + ThumbnailsManager.ThumbnailExtension; }
		}

		/// <summary>
		/// The same for the same file, size and frame, in every process, so the saved index keys
		/// stay valid after a restart.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = Frame;
			foreach (char c in Path + "|" + Size.Width + "x" + Size.Height)
				hash = unchecked(hash * 31 + c);
			return hash;
		}
	}
}
