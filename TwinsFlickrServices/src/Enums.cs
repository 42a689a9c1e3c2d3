using System.Xml.Serialization;

namespace Twins.FlickrServices
{
	/// <summary>
	/// What a cached answer is about; with an id it keys the cache.
	/// </summary>
	public enum EntityTypes
	{
		PhotoFullDetails,
		PhotoTags,
		PhotoGeo_PhotoID,
		PhotoExif,
		PhotoPerms,
		Photo_Context_PhotoID,
		PhotoContent,
		PhotoFavorites,
		Photo_Comments_PhotoID,
		PhotoComments,
		PhotoSizes,
		Photos_GetUntagged,
		Photos_GetNotInSet,
		Photos_GetRecent,
		Photos_GetWithGeoData,
		Photos_RecentlyUpdated
	}

	/// <summary>
	/// Whether an answer is kept in the cache.
	/// </summary>
	public enum CachingModes
	{
		None,
		Custom
	}

	/// <summary>
	/// The API's privacy filters; None sends no filter.
	/// </summary>
	public enum PrivacyFilters
	{
		None = 0,
		PublicPhotos = 1,
		PrivateVisibleToFriends = 2,
		PrivateVisibleToFamily = 3,
		PrivateVisibleToFriendsAndFamily = 4,
		CompletelyPrivate = 5
	}

	/// <summary>
	/// The API's sort orders, in the order of Language.API_SortingOrders.
	/// </summary>
	public enum SortingOrder
	{
		DatePostedAscending,
		DatePostedDescending,
		DateTakenAscending,
		DateTakenDescending,
		InterestingnessDescending,
		InterestingnessAscending
	}

	/// <summary>
	/// Periods of the hot tags list; the lower-cased name is sent.
	/// </summary>
	public enum TagPeriods
	{
		NONE,
		Day,
		Week
	}

	public enum ResponseStatus
	{
		[XmlEnum("ok")]
		OK,
		[XmlEnum("fail")]
		Failed
	}
}
