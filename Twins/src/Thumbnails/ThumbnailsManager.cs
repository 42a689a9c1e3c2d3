#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;

using Twins.General;
using Twins.General.ImageManagement;
using System.Xml;
using System.Xml.Serialization;
using Twins.General.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;

#endregion

namespace Twins.Thumbnails
{
	/// <summary>
	/// Twins thumbnails manager.
	/// </summary>
	public static partial class ThumbnailsManager
	{
		/// <summary>
		/// Extension used for cached preview files.
		/// </summary>
		public const string ThumbnailExtension = ".thumb";

		/// <summary>
		/// Folder path fragment placed under the local application data folder.
		/// </summary>
		public const string ThumbnailsFolderName = "\\Twins\\ThumbData\\";

		/// <summary>
		/// File name the index is written to when saving.
		/// </summary>
		public const string DBFileName = "data.xmldb";

		/// <summary>
		/// In-memory index keyed by the hash code of each ThumbnailData; replaced whole on every
		/// load.
		/// </summary>
		private static ThumbnailCollectionData m_Data = new ThumbnailCollectionData();

		/// <summary>
		/// Runs before any member is used, so the encoder settings exist and the index is loaded
		/// before the first thumbnail request.
		/// </summary>
		static ThumbnailsManager()
		{
			//Load thumbnails quality
			ThumbnailsQuality = ThumbnailQuality.Normal;

			//Loading old thumnbails data
			LoadThumbnailsData();
		}

		#region Constants and fields

		// Property item holding the embedded thumbnail data
		private static int m_ThumbnailDataTag = 0x501B;
		/// <summary>
		/// Set once the thumbnails folder has been resolved and created, so later calls skip the
		/// file system check.
		/// </summary>
		private static bool m_Initialized = false;

		private static string m_ThumbnailsFolder = string.Empty;

		// For caching
		private static readonly object lockObject = new object();

		#endregion

		/// <summary>
		/// Gets or sets the saving quality of the thumbnails.
		/// </summary>
		/// <value>The quality of the thumbnails.</value>
		public static ThumbnailQuality ThumbnailsQuality
		{
			get { return m_ThumbnailsQuality; }
			// Setting the quality rebuilds the JPEG encoder parameters, so later saves use the new
			// quality; the old parameters are disposed first.
			set
			{
				m_ThumbnailsQuality = value;

				Memory.DisposeObject(m_GCEncoderParams);

				m_GCEncoderParams = new EncoderParameters(1);

				// The enum values are the JPEG quality on a 0 to 100 scale, so Normal passes 60.
				m_GCEncoderParams.Param[0] =
					new EncoderParameter(Encoder.Quality, (long) m_ThumbnailsQuality);

				m_CodecInfo = Imaging.GetCodecFromFormat(ImageFormat.Jpeg);
			}
		}

		private static ThumbnailQuality m_ThumbnailsQuality;
		private static EncoderParameters m_GCEncoderParams;
		private static ImageCodecInfo m_CodecInfo;

		/// <summary>
		/// Gets the thumbnails folder.
		/// </summary>
		/// <value>The thumbnails folder.</value>
		public static string ThumbnailsFolder
		{
			get
			{
				// Resolves the folder lazily when it has not been set yet.
				if (m_ThumbnailsFolder == string.Empty)
					CreateThumbnailsFolder();

				return m_ThumbnailsFolder;
			}
		}

		/// <summary>
		/// Loads the thumbnails data.
		/// </summary>
		public static void LoadThumbnailsData()
		{
			//Raising event:
			OnStartingDataLoad(EventArgs.Empty);

			//Create the thumbnails folder
			CreateThumbnailsFolder();

			// Create an XmlSerializer for the xmldb:
			XmlSerializer serializer = null;

			// Kept outside the try so the finally block can close it even if deserialization
			// throws.
			FileStream stream = null;

			try
			{
				serializer = new XmlSerializer(typeof (ThumbnailCollectionData));
				var f = new FileInfo(ThumbnailsFolder + DBFileName);

				if (f.Exists)
				{
					// Load it from the disk:
					stream = f.OpenRead();
					// DTD processing is prohibited and no resolver is set, so the index file
					// cannot pull in external content.
					var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
					// A root of another type gives null from the cast rather than an exception.
					m_Data = serializer.Deserialize(XmlReader.Create(stream, readerSettings)) as ThumbnailCollectionData;
				}
			}
			catch
			{
				// Any failure while reading the index starts from an empty collection instead of
				// stopping startup.
				m_Data = new ThumbnailCollectionData();
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}

			//Raising event:
			OnDataLoadCompleted(new ProcessCountEventArgs(m_Data.Data.Count));
		}

		/// <summary>
		/// Gets the thumbnail.
		/// </summary>
		/// <param name="imagePath">The image path.</param>
		/// <param name="size">The size.</param>
		/// <returns>Thumbnail data if found.</returns>
        public static ThumbnailData GetThumbnail(string imagePath, Size size)
        {
            return GetThumbnail(imagePath, size, 0);
        }

		/// <summary>
		/// Gets the thumbnail.
		/// </summary>
		/// <param name="imagePath">The image path.</param>
		/// <param name="size">The size.</param>
		/// <param name="frame">The frame.</param>
		/// <returns>Thumbnail data if found.</returns>
        public static ThumbnailData GetThumbnail(string imagePath, Size size, int frame)
		{
			//Try and create a thumbnail for this image path:
			var file = new FileInfo(imagePath);
			var curData = new ThumbnailData(file, size, frame);
			// Entries are looked up by this hash code, so two requests that hash alike share one
			// cached entry.
			int hashCode = curData.GetHashCode();

			var thumbData = m_Data.Data;
			ThumbnailData data;

			//Synchronizing
			lock (lockObject)
			{
				//Checking if data already exists.
				if (!thumbData.TryGetValue(hashCode, out data))
					m_Data.Data.Add(hashCode, curData);
			}

			if (data == null)
			{
				CreateThumbnail(curData);

				OnThumnailReceived(new ThumbnailDataEventArgs(curData));

				return curData;
			}

			// Cleared here and set again only when CreateThumbnail runs, so callers can tell
			// whether this request rebuilt the preview.
			data.ProcessedNow = false;

			//Check if file last write time has changed:
			if (curData.LastWrite != data.LastWrite)
			{
				CreateThumbnail(data);
				data.LastWrite = curData.LastWrite;
			}
			else if (!File.Exists(data.ThumbnailPath))
			{
				CreateThumbnail(data);
			}

			OnThumnailReceived(new ThumbnailDataEventArgs(data));

			return data;
		}

		/// <summary>
		/// Clears the thumbnails data.
		/// </summary>
		public static void ClearThumbnailsData()
		{
			string thumbnailsFolder = ThumbnailsFolder;

			var dirInfo = new DirectoryInfo(thumbnailsFolder);

			// A file that cannot be deleted, for example because it is in use, is skipped and the
			// rest are still removed.
			foreach (FileInfo fi in dirInfo.GetFiles())
			{
				try
				{
					fi.Delete();
				}
				catch
				{
				}
			}

			// Captured before clearing so the event reports how many entries were dropped.
			int overall = m_Data.Data.Count;

			//Synchronizing
			lock (lockObject)
			{
				// Saving after the clear overwrites the index on disk with an empty collection.
				m_Data.Data.Clear();
			}

			//Raise an event for the clear completed:
			OnDataCleared(new ProcessCountEventArgs(overall));

			//Save
			SaveThumbnailsData();
		}

		/// <summary>
		/// Disposes the ThumbnailsManager services.
		/// </summary>
		public static void Dispose()
		{
			// Writes the index so entries made this session survive a restart.
			SaveThumbnailsData();
		}

		/// <summary>
		/// Creates the thumbnail of a thumbnail data.
		/// </summary>
		/// <param name="data">The input data.</param>
		private static void CreateThumbnail(ThumbnailData data)
		{
			string file = data.Path;
			Bitmap bigBitmap = null;

			Image image = GetImage(file);

			var ta =
				new ThumbnailAttributes
					{
						FitType = ThumbnailFitTypes.ProportionalFit,
						BackgroundBrush = new SolidBrush(Color.Black),
						Size = data.Size,
						LeaveEmptyRegions = false,
					};

			//No color key
			ta.BackgroundBrush.Dispose();
			ta.BackgroundBrush = new SolidBrush(Color.Transparent);

			// The embedded preview is used only when at least one side is not smaller than the
			// requested size; otherwise the full file is read.
			if (image != null && !(image.Width < data.Size.Width && image.Height < data.Size.Height))
			{
				//If the image is larger than the thumbnail
				//size, return a fitting bitmap
				bigBitmap = ThumbnailCreator.FromImage(image, ta, data.Frame);
			}
			else
			{
				//If the image is smaller than the thumbnail size, return
				//the thumbnail size.
				bigBitmap = ThumbnailCreator.FromFile(data.Path, ta, data.Frame);
			}

			// A null bitmap leaves no preview file, but the entry is still marked as processed
			// below.
			if (bigBitmap != null)
				bigBitmap.Save(data.ThumbnailPath, m_CodecInfo, m_GCEncoderParams);

			data.ProcessedNow = true;

			ta.Dispose();

			if (bigBitmap != null)
				bigBitmap.Dispose();

			if (image != null)
				image.Dispose();

			OnThumbnailImageProcessed(new ThumbnailDataEventArgs(data));
		}

		/// <summary>
		/// Returns the preview embedded under the thumbnail data property tag, or null when the
		/// file cannot be read or has none.
		/// </summary>
		private static Image GetImage(string filePath)
		{
			Image retImage = null;
			try
			{
				// Opened without validating the image data, so only the header and properties
				// need to be read; disposed also when the file has no embedded thumbnail.
				using (var streamAccessor = File.OpenRead(filePath))
				using (var im = Image.FromStream(streamAccessor, false, false))
				{
					// Load the embedded thumbnail property.
					PropertyItem thumbnailProperty = im.GetPropertyItem(m_ThumbnailDataTag);

					// Convert the value bytes to a MemoryStream
					if (thumbnailProperty != null)
					{
						// The property value holds a whole encoded image, which is decoded from a
						// memory copy and copied into a bitmap that outlives that stream.
						byte[] bytes = thumbnailProperty.Value;
						var ms = new MemoryStream(bytes.Length);
						ms.Write(bytes, 0, bytes.Length);
						using (Image embedded = Image.FromStream(ms))
							retImage = new Bitmap(embedded);
						ms.Dispose();
					}
				}
			}
			catch
			{
			}
			// Any read or decode error returns null, which makes the caller fall back to the full
			// file.
			return retImage;
		}

		/// <summary>
		/// Creates the thumbnails folder.
		/// </summary>
		private static void CreateThumbnailsFolder()
		{
			if (m_Initialized)
				return;

			// Previews live under the user's local application data folder.
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

			m_ThumbnailsFolder = folder + ThumbnailsFolderName.Replace('\\', Path.DirectorySeparatorChar);

			if (!Directory.Exists(m_ThumbnailsFolder))
				Directory.CreateDirectory(m_ThumbnailsFolder);

			m_Initialized = true;
		}

		#region Events
		//Delegates data:

		#region StartingDataLoad

		/// <summary>
		/// Static event handler
		/// </summary>
		public delegate void StaticEventHandler(EventArgs e);

		/// <summary>
		/// Occurs when [starting data load].
		/// </summary>
		public static event StaticEventHandler StartingDataLoad;

		/// <summary>
		/// Called when [starting data load].
		/// </summary>
		static void OnStartingDataLoad(EventArgs e)
		{
			// Each raiser checks for subscribers first because invoking an empty event would
			// throw.
			if (StartingDataLoad != null)
			{
				StartingDataLoad(e);
			}
		}

		#endregion

		#region StartingDataSave

		/// <summary>
		/// Occurs when [starting data save].
		/// </summary>
		public static event StaticEventHandler StartingDataSave;

		/// <summary>
		/// Called when [starting data save].
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		static void OnStartingDataSave(EventArgs e)
		{
			if (StartingDataSave != null)
			{
				StartingDataSave(e);
			}
		}

		#endregion

		#region Process count event handler

		/// <summary>
		/// Static event handler
		/// </summary>
		public delegate void StaticProcessCountEventHandler(ProcessCountEventArgs e);

		#region DataLoadCompleted

		/// <summary>
		/// Occurs when [data load completed].
		/// </summary>
		public static event StaticProcessCountEventHandler DataLoadCompleted;

		/// <summary>
		/// Called when [data load completed].
		/// </summary>
		/// <param name="e">The <see cref="ProcessCountEventArgs"/> instance containing the event data.</param>
		static void OnDataLoadCompleted(ProcessCountEventArgs e)
		{
			if (DataLoadCompleted != null)
			{
				DataLoadCompleted(e);
			}
		}

		#endregion

		#region DataSaveCompleted

		/// <summary>
		/// Occurs when [data save completed],
		/// </summary>
		public static event StaticProcessCountEventHandler DataSaveCompleted;

		/// <summary>
		/// Called when [data save completed].
		/// </summary>
		/// <param name="e">The <see cref="ProcessCountEventArgs"/> instance containing the event data.</param>
		static void OnDataSaveCompleted(ProcessCountEventArgs e)
		{
			if (DataSaveCompleted != null)
			{
				DataSaveCompleted(e);
			}
		}

		#endregion

		#region DataCleared

		/// <summary>
		/// Occurs when [data cleared].
		/// </summary>
		public static event StaticProcessCountEventHandler DataCleared;

		/// <summary>
		/// Called when [data cleared].
		/// </summary>
		/// <param name="e">The <see cref="ProcessCountEventArgs"/> instance containing the event data.</param>
		static void OnDataCleared(ProcessCountEventArgs e)
		{
			if (DataCleared != null)
			{
				DataCleared(e);
			}
		}

		#endregion

		#region DataCleaned

		/// <summary>
		/// Occurs when [data cleaned].
		/// </summary>
		public static event StaticProcessCountEventHandler DataCleaned;

		/// <summary>
		/// Called when [data cleaned].
		/// </summary>
		/// <param name="e">The <see cref="ProcessCountEventArgs"/> instance containing the event data.</param>
		static void OnDataCleaned(ProcessCountEventArgs e)
		{
			if (DataCleaned != null)
			{
				DataCleaned(e);
			}
		}

		#endregion

		#endregion

		#region ThumbnailReceived

		/// <summary>
		/// Static event handler
		/// </summary>
		public delegate void StaticThumbnailDataEventHandler(ThumbnailDataEventArgs e);

		/// <summary>
		/// Occurs when [thumbnail received].
		/// </summary>
		public static event StaticThumbnailDataEventHandler ThumbnailReceived;

		/// <summary>
		/// Called when [thumbnail received].
		/// </summary>
		/// <param name="e">The <see cref="ThumbnailDataEventArgs"/> instance containing the event data.</param>
		static void OnThumnailReceived(ThumbnailDataEventArgs e)
		{
			if (ThumbnailReceived != null)
			{
				ThumbnailReceived(e);
			}
		}

		#endregion

		#region ThumbnailImageProcessed

		/// <summary>
		/// Occurs when [thumbnail image processed].
		/// </summary>
		public static event StaticThumbnailDataEventHandler ThumbnailImageProcessed;

		/// <summary>
		/// Called when [thumbnail image processed].
		/// </summary>
		/// <param name="e">The <see cref="ThumbnailDataEventArgs"/> instance containing the event data.</param>
		static void OnThumbnailImageProcessed(ThumbnailDataEventArgs e)
		{
			if (ThumbnailImageProcessed != null)
			{
				ThumbnailImageProcessed(e);
			}
		}

		#endregion

		#endregion
	}
}
