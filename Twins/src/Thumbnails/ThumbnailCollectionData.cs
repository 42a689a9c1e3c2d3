using System.Collections.Generic;
using System.Xml.Serialization;

namespace Twins.Thumbnails
{
	/// <summary>
	/// The thumbnails index, keyed by the hash code of each entry.
	/// </summary>
	public class ThumbnailCollectionData
	{
		private readonly Dictionary<int, ThumbnailData> m_Data = new Dictionary<int, ThumbnailData>();

		[XmlIgnore]
		public Dictionary<int, ThumbnailData> Data
		{
			get { return m_Data; }
		}

		/// <summary>
		/// The entries as the serializer writes and reads them.
		/// </summary>
		[XmlArray("Thumbnails")]
		public ThumbnailData[] Items
		{
			get { return new List<ThumbnailData>(m_Data.Values).ToArray(); }
			set
			{
				m_Data.Clear();
				foreach (ThumbnailData data in value)
					m_Data[data.GetHashCode()] = data;
			}
		}
	}
}
