/*
 * Declares the XmlSerializer shapes of the API's rsp envelope. Every response type uses the same
 * rsp root and inherits the stat attribute and err element from ResponseBase. A caller must
 * therefore know which method it called to choose the type to read into, and can then check Status
 * and Error the same way for all of them. Element names repeat with different shapes, as photos
 * and who do.
 */
using System.Xml.Serialization;

namespace Twins.FlickrServices
{
	/// <summary>
	/// The API's answer: its status and, when it failed, the error.
	/// </summary>
	[XmlRoot("rsp")]
	public class ResponseBase
	{
		[XmlAttribute("stat")]
		public ResponseStatus Status;

		[XmlElement("err")]
		public ResponseError Error;
	}

	public class ResponseError
	{
		[XmlAttribute("code")]
		public int Code;

		[XmlAttribute("msg")]
		public string Message;
	}

	[XmlRoot("rsp")]
	public class PhotosFullDetailsResponse : ResponseBase
	{
		[XmlElement("photo")]
		public FullPhotoDetails PhotoDetails;
	}

	[XmlRoot("rsp")]
	public class PageOfSimplePhotosResponse : ResponseBase
	{
		[XmlElement("photos")]
		public PageOfSimplePhotos Photos;
	}

	[XmlRoot("rsp")]
	public class PermissionsResponse : ResponseBase
	{
		[XmlElement("perms")]
		public Permissions Permissions;
	}

	[XmlRoot("rsp")]
	public class PhotoSizesResponse : ResponseBase
	{
		[XmlElement("sizes")]
		public PhotoSizes Sizes;
	}

	[XmlRoot("rsp")]
	public class PhotoSetPhotosResponse : ResponseBase
	{
		[XmlElement("photoset")]
		public PhotoSetPhotos PhotoSetPhotos;
	}

	[XmlRoot("rsp")]
	public class PhotosResponse : ResponseBase
	{
		[XmlElement("photos")]
		public Photos Photos;
	}

	[XmlRoot("rsp")]
	public class CommentIDResponse : ResponseBase
	{
		[XmlElement("comment")]
		public CommentID CommentID;
	}

	[XmlRoot("rsp")]
	public class HotTagsResponse : ResponseBase
	{
		[XmlElement("hottags")]
		public HotTags HotTags;
	}

	[XmlRoot("rsp")]
	public class PhotoFullTagsResponse : ResponseBase
	{
		[XmlElement("photo")]
		public PhotoFullTags Photo;
	}

	/// <summary>
	/// UserTags, PopularUserTags and RawTags all read a who element, so the same XML fits any of
	/// them.
	/// </summary>
	[XmlRoot("rsp")]
	public class UserTagsResponse : ResponseBase
	{
		[XmlElement("who")]
		public UserTags UserTags;
	}

	[XmlRoot("rsp")]
	public class PopularUserTagsResponse : ResponseBase
	{
		[XmlElement("who")]
		public PopularUserTags PopularUserTags;
	}

	[XmlRoot("rsp")]
	public class RawTagsResponse : ResponseBase
	{
		[XmlElement("who")]
		public RawTags RawTags;
	}

	[XmlRoot("rsp")]
	public class RelatedTagsResponse : ResponseBase
	{
		[XmlElement("tags")]
		public RelatedTags RelatedTags;
	}
}
