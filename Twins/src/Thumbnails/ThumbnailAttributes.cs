using System;
using System.Drawing;
using Twins.General;

namespace Twins.Thumbnails
{
	/// <summary>
	/// How a thumbnail is made: its size, how the image is fitted into it and what fills the rest.
	/// </summary>
	public class ThumbnailAttributes : IDisposable
	{
		public ThumbnailFitTypes FitType { get; set; }

		public Brush BackgroundBrush { get; set; }

		public Size Size { get; set; }

		/// <summary>
		/// When set, the thumbnail has the whole size and the fitted image is centered in it;
		/// otherwise it has the size of the fitted image.
		/// </summary>
		public bool LeaveEmptyRegions { get; set; }

		public void Dispose()
		{
			Memory.DisposeObject(BackgroundBrush);
		}
	}
}
