/*
 * Maps the API's tag lists onto serializable classes that share one Tag type. Attributes a list
 * does not send stay null, or 0 for the numbers. HotTags and RelatedTags take their tag elements
 * directly, while the per-photo and per-user lists nest them in a tags element.
 */
using System.Xml.Serialization;

namespace Twins.FlickrServices
{
	/// <summary>
	/// A tag as the tag lists give it; each list fills the attributes it has.
	/// </summary>
	public class Tag
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlAttribute("author")]
		public string Author;

		[XmlAttribute("raw")]
		public string Raw;

		[XmlAttribute("score")]
		public int Score;

		[XmlAttribute("count")]
		public int Count;

		[XmlText]
		public string Text;
	}

	public class HotTags
	{
		[XmlAttribute("period")]
		public string Period;

		[XmlAttribute("count")]
		public int Count;

		[XmlElement("tag")]
		public Tag[] Tags;
	}

	public class PhotoFullTags
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlArray("tags"), XmlArrayItem("tag")]
		public Tag[] Tags;
	}

	public class UserTags
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlArray("tags"), XmlArrayItem("tag")]
		public Tag[] Tags;
	}

	/// <summary>
	/// A user's tags with their counts.
	/// </summary>
	public class PopularUserTags : UserTags
	{
	}

	public class RawTags
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlArray("tags"), XmlArrayItem("tag")]
		public RawTag[] Tags;
	}

	public class RawTag
	{
		[XmlAttribute("clean")]
		public string Clean;

		/// <summary>
		/// Each raw child element becomes one entry, so every raw spelling filed under the clean
		/// tag is kept.
		/// </summary>
		[XmlElement("raw")]
		public string[] Raw;
	}

	public class RelatedTags
	{
		[XmlAttribute("source")]
		public string Source;

		[XmlElement("tag")]
		public Tag[] Tags;
	}
}
