using System;
using System.IO;
using System.Xml.Serialization;

namespace Twins.Thumbnails
{
	/// <summary>
	/// Twins thumbnails manager.
	/// </summary>
	public static partial class ThumbnailsManager
	{
		/// <summary>
		/// Saves the thumbnails data.
		/// </summary>
		public static void SaveThumbnailsData()
		{
			//Raising event:
			OnStartingDataSave(EventArgs.Empty);

			var serializer = new XmlSerializer(typeof (ThumbnailCollectionData));
			// File.Create truncates any existing index, so a failed serialization can leave a
			// partial file, which the next load replaces with an empty collection.
			using (FileStream stream = File.Create(ThumbnailsFolder + DBFileName))
			{
				//Serializing the data
				serializer.Serialize(stream, m_Data);
			}

			//Raising event:
			OnDataSaveCompleted(new ProcessCountEventArgs(m_Data.Data.Count));
		}
	}
}
