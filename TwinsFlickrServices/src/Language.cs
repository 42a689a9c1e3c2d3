namespace Twins.FlickrServices
{
	/// <summary>
	/// Parameter names of the API and the texts of the argument errors.
	/// </summary>
	internal static class Language
	{
		internal const string API_Key_Parameter_Name = "api_key";
		internal const string API_Signature_Parameter_Name = "api_sig";
		internal const string API_Method_Parameter_Name = "method";
		internal const string API_PhotosMethod_Parameter_PhotoID = "photo_id";
		internal const string API_PhotosMethod_Parameter_Secret = "secret";
		internal const string API_PhotosMethod_Parameter_MinUploadDate = "min_upload_date";
		internal const string API_PhotosMethod_Parameter_MaxUploadDate = "max_upload_date";
		internal const string API_PhotosMethod_Parameter_MinTakenDate = "min_taken_date";
		internal const string API_PhotosMethod_Parameter_MaxTakenDate = "max_taken_date";
		internal const string API_PhotosMethod_Parameter_PrivacyFilter = "privacy_filter";
		internal const string API_PhotosMethod_Parameter_Sort = "sort";
		internal const string API_PhotosMethod_Parameter_Extras = "extras";
		internal const string API_PhotosMethod_Parameter_PerPage = "per_page";
		/// <summary>
		/// The stub reads page as 1-based: page 2 at 2 per page skips the first two photos.
		/// </summary>
		internal const string API_PhotosMethod_Parameter_Page = "page";

		/// <summary>
		/// The values of the sort parameter, indexed by SortingOrder.
		/// </summary>
		internal static readonly string[] API_SortingOrders =
		{
			"date-posted-asc", "date-posted-desc", "date-taken-asc", "date-taken-desc",
			"interestingness-desc", "interestingness-asc"
		};

		/// <summary>
		/// The connector tests expect an empty photo id to raise ArgumentException, not a Flickr
		/// error.
		/// </summary>
		internal const string MissingRequiredArgument = "A required argument is missing.";
		internal const string MissingRequiredArgument_Photo_ID = "photo_id";
	}

	/// <summary>
	/// Names of the flickr.photos methods.
	/// </summary>
	internal static class PhotosApiMethods
	{
		internal const string GetInfo = "flickr.photos.getInfo";
		internal const string GetUntagged = "flickr.photos.getUntagged";
		internal const string GetNotInSet = "flickr.photos.getNotInSet";
		internal const string GetPerms = "flickr.photos.getPerms";
		internal const string GetRecent = "flickr.photos.getRecent";
		internal const string GetSizes = "flickr.photos.getSizes";
		internal const string GetWithGeoData = "flickr.photos.getWithGeoData";
	}
}
