using System;
using System.Xml.Serialization;
using Twins.FlickrServices.Utilities;

namespace Twins.FlickrServices
{
	/// <summary>
	/// A photo's information, as photos.getInfo gives it.
	/// </summary>
	public class FullPhotoDetails
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlAttribute("secret")]
		public string Secret;

		[XmlElement("owner")]
		public PhotoOwner Owner;

		[XmlElement("title")]
		public string Title;

		[XmlElement("description")]
		public string Description;

		[XmlElement("visibility")]
		public PhotoVisibility Visibility;

		[XmlElement("dates")]
		public PhotoDates Dates;

		[XmlArray("tags"), XmlArrayItem("tag")]
		public Tag[] Tags;
	}

	public class PhotoOwner
	{
		[XmlAttribute("nsid")]
		public string NSID;

		[XmlAttribute("username")]
		public string UserName;
	}

	/// <summary>
	/// Who may see a photo: 1 or 0 for the public, friends and family.
	/// </summary>
	public class PhotoVisibility
	{
		[XmlAttribute("ispublic")]
		public int IsPublic;

		[XmlAttribute("isfriend")]
		public int IsFriend;

		[XmlAttribute("isfamily")]
		public int IsFamily;
	}

	public class PhotoDates
	{
		/// <summary>
		/// Upload time, in Unix seconds.
		/// </summary>
		[XmlAttribute("posted")]
		public long Posted;

		/// <summary>
		/// Taken time, as "yyyy-MM-dd HH:mm:ss".
		/// </summary>
		[XmlAttribute("taken")]
		public string Taken;

		/// <summary>
		/// Last update time, in Unix seconds.
		/// </summary>
		[XmlAttribute("lastupdate")]
		public long LastUpdateStamp;

		/// <summary>
		/// Last update time, in UTC.
		/// </summary>
		[XmlIgnore]
		public DateTime LastUpdate
		{
			get { return DateUtilities.ConvertGMTToDate(LastUpdateStamp); }
		}
	}

	/// <summary>
	/// One page of a photo list.
	/// </summary>
	public class PageOfSimplePhotos
	{
		[XmlAttribute("page")]
		public long Page;

		[XmlAttribute("pages")]
		public long Pages;

		[XmlAttribute("perpage")]
		public long PerPage;

		[XmlAttribute("total")]
		public long Total;

		[XmlElement("photo")]
		public SimplePhoto[] Photos;
	}

	public class SimplePhoto : PhotoVisibility
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlAttribute("owner")]
		public string Owner;

		[XmlAttribute("secret")]
		public string Secret;

		[XmlAttribute("title")]
		public string Title;
	}

	/// <summary>
	/// One page of interesting photos.
	/// </summary>
	public class Photos : PageOfSimplePhotos
	{
	}

	/// <summary>
	/// One page of the photos of a photoset.
	/// </summary>
	public class PhotoSetPhotos : PageOfSimplePhotos
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlAttribute("primary")]
		public string Primary;

		[XmlAttribute("owner")]
		public string Owner;
	}

	public class Permissions : PhotoVisibility
	{
		[XmlAttribute("id")]
		public string ID;

		[XmlAttribute("permcomment")]
		public int PermComment;

		[XmlAttribute("permaddmeta")]
		public int PermAddMeta;
	}

	public class PhotoSizes
	{
		[XmlElement("size")]
		public PhotoSize[] Sizes;
	}

	public class PhotoSize
	{
		[XmlAttribute("label")]
		public string Label;

		[XmlAttribute("width")]
		public int Width;

		[XmlAttribute("height")]
		public int Height;

		[XmlAttribute("source")]
		public string Source;
	}

	public class CommentID
	{
		[XmlAttribute("id")]
		public string ID;
	}
}
