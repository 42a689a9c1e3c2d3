/*
 * Scales an image, or one frame of it, into a new 32-bit ARGB bitmap. FromFile opens the file,
 * hands it to FromImage and disposes it afterwards. FromImage asks Fit for the drawn size, fills
 * the background and draws the image centred. The returned bitmap belongs to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Twins.Thumbnails
{
	/// <summary>
	/// Makes thumbnail bitmaps from images.
	/// </summary>
	public static class ThumbnailCreator
	{
		/// <summary>
		/// Makes the thumbnail of a frame of an image file.
		/// </summary>
		public static Bitmap FromFile(string path, ThumbnailAttributes attributes, int frame)
		{
			using (Image image = Image.FromFile(path))
				return FromImage(image, attributes, frame);
		}

		/// <summary>
		/// Makes the thumbnail of a frame of an image, fitted into the attributes' size.
		/// </summary>
		public static Bitmap FromImage(Image image, ThumbnailAttributes attributes, int frame)
		{
			if (frame != 0)
				image.SelectActiveFrame(new FrameDimension(image.FrameDimensionsList[0]), frame);

			Size fitted = Fit(image.Size, attributes.Size, attributes.FitType);
			// With LeaveEmptyRegions the canvas keeps the full box and the smaller fitted image
			// leaves empty bands; otherwise the canvas is just the fitted size.
			Size canvas = attributes.LeaveEmptyRegions ? attributes.Size : fitted;

			var bitmap = new Bitmap(canvas.Width, canvas.Height, PixelFormat.Format32bppArgb);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				if (attributes.BackgroundBrush != null)
					graphics.FillRectangle(attributes.BackgroundBrush, 0, 0, canvas.Width, canvas.Height);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				// A 100x75 fit on a 100x100 canvas is drawn at (0, 12), because integer division
				// drops the half pixel.
				graphics.DrawImage(image, (canvas.Width - fitted.Width) / 2, (canvas.Height - fitted.Height) / 2,
					fitted.Width, fitted.Height);
			}
			return bitmap;
		}

		private static Size Fit(Size image, Size box, ThumbnailFitTypes fitType)
		{
			// The smaller ratio keeps the aspect: a 400x200 image in a 100x100 box gives min(0.25,
			// 0.5) = 0.25, so 100x50. FitWithoutStretch caps the scale at 1 so that small images
			// keep their size. Each side is at least 1.
			double scale = Math.Min((double) box.Width / image.Width, (double) box.Height / image.Height);
			switch (fitType)
			{
				case ThumbnailFitTypes.StretchToFit:
					return box;
				case ThumbnailFitTypes.NoResize:
					return image;
				case ThumbnailFitTypes.FitWithoutStretch:
					scale = Math.Min(scale, 1);
					break;
			}
			return new Size(Math.Max(1, (int) Math.Round(image.Width * scale)),
				Math.Max(1, (int) Math.Round(image.Height * scale)));
		}
	}
}
