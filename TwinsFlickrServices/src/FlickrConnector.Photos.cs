using System;
using System.Security;
using System.Collections;
using Twins.FlickrServices.Utilities;

namespace Twins.FlickrServices
{
	public sealed partial class FlickrConnector
	{
		#region Photos.GetInfo

		/// <summary>
		/// Flickr API Photos.getInfo method
		/// </summary>
		/// <param name="photo_id">The id of the photo to get information for.</param>
		public FullPhotoDetails Photos_GetInfo(string photo_id)
		{
			return Photos_GetInfo(photo_id, null);
		}

		/// <summary>
		/// A method for getting information about a specific photo
		/// </summary>
		/// <param name="photo_id">The id of the photo to get information for.</param>
		/// <param name="secret">The secret for the photo</param>
		public FullPhotoDetails Photos_GetInfo(string photo_id, string secret)
		{
			if (photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(Language.MissingRequiredArgument, Language.MissingRequiredArgument_Photo_ID);

			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetInfo);
			parameters.Add(Language.API_PhotosMethod_Parameter_PhotoID, photo_id);
			if (secret != null && secret != string.Empty)
				parameters.Add(Language.API_PhotosMethod_Parameter_Secret, secret);

			PhotosFullDetailsResponse response = null;
			string cache = null;
			if (keepRawPhotoInfo)
			{
				cache = AddToCache(parameters, CachingModes.None, EntityTypes.PhotoFullDetails, photo_id);
				response = (PhotosFullDetailsResponse) FormatResponse(
					cache, typeof(PhotosFullDetailsResponse));
				if (response.Status != ResponseStatus.OK)
					throw new FlickrException(response.Error);
			}
			else
			{
				response = (PhotosFullDetailsResponse) AddToCache(parameters,
					typeof(PhotosFullDetailsResponse), EntityTypes.PhotoFullDetails, photo_id);
				if (response.Status != ResponseStatus.OK)
					throw new FlickrException(response.Error);
			}

			CallDetails details = responseCache.GetCallDetails(EntityTypes.PhotoFullDetails, photo_id);
			if (details != null &&
				response.PhotoDetails.Dates.LastUpdate > details.DateCalled)
			{
				responseCache.DeleteItemFromCache(EntityTypes.PhotoFullDetails, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoTags, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoGeo_PhotoID, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoExif, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoPerms, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.Photo_Context_PhotoID, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoContent, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoFavorites, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.Photo_Comments_PhotoID, photo_id);
				responseCache.DeleteItemFromCache(EntityTypes.PhotoSizes, photo_id);

				responseCache.DeleteItemFromCache(EntityTypes.Photos_GetUntagged, Caller.ID);
				responseCache.DeleteItemFromCache(EntityTypes.Photos_GetNotInSet, Caller.ID);
				responseCache.DeleteItemFromCache(EntityTypes.Photos_GetRecent, Caller.ID);
				responseCache.DeleteItemFromCache(EntityTypes.Photos_GetWithGeoData, Caller.ID);
				responseCache.DeleteItemFromCache(EntityTypes.Photos_RecentlyUpdated, Caller.ID);
				if (keepRawPhotoInfo)
				{
					responseCache.AddToCache(
						CreateCacheItem(GetRequestUrl(parameters, sharedSecret), cache, CachingModes.Custom),
						cacheLifetime, responseCache.GetRequestKey(EntityTypes.PhotoFullDetails, photo_id)
					);
				}
			}

			return response.PhotoDetails;
		}

		#endregion

		#region Photos.GetUntagged

		/// <summary>
		/// A method for getting a list of untagged photos
		/// </summary>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetUntagged(long per_page, long page)
		{
			return Photos_GetUntagged(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue,
				DateTime.MinValue, PrivacyFilters.None, null, per_page, page);
		}

		/// <summary>
		/// A method for getting a list of untagged photos
		/// </summary>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetUntagged()
		{
			return Photos_GetUntagged(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue,
				DateTime.MinValue, PrivacyFilters.None, null, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of untagged photos
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch). If no upper limit is specified, the value is "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="max_taken_date">max_taken_date</param></param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="min_taken_date">min_taken_date</param> </param>
		/// <param name="privacy_filter">Using a privacy filter returns photos that match that criteria</param>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date, PrivacyFilters privacy_filter, string extras)
		{
			return Photos_GetUntagged(min_upload_date, max_upload_date, min_taken_date,
				max_taken_date, privacy_filter, extras, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of untagged photos
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch). If no upper limit is specified, the value is "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="max_taken_date">max_taken_date</param></param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="min_taken_date">min_taken_date</param> </param>
		/// <param name="privacy_filter">Using a privacy filter returns photos that match that criteria</param>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetUntagged);
			
			if (min_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinUploadDate, DateUtilities.ConvertDateToGMT(min_upload_date));
			if (max_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxUploadDate, DateUtilities.ConvertDateToGMT(max_upload_date));
			if (min_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinTakenDate, DateUtilities.ConvertDateToMySQL(min_taken_date));
			if (max_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxTakenDate, DateUtilities.ConvertDateToMySQL(max_taken_date));
			if (privacy_filter != PrivacyFilters.None)
				parameters.Add(Language.API_PhotosMethod_Parameter_PrivacyFilter, ((int)privacy_filter).ToString());
			if (extras != null && extras != string.Empty)
				parameters.Add(Language.API_PhotosMethod_Parameter_Extras, extras);
			if (per_page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_PerPage, per_page.ToString());
			if (page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_Page, page.ToString());
            
			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse) AddToCache(
				parameters, typeof(PageOfSimplePhotosResponse), EntityTypes.Photos_GetUntagged, Caller.ID);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);

			return response.Photos;
		}

		#endregion

		#region Photos.GetNotInSet

		/// <summary>
		/// A method for getting a list of photos which is not in a photoset
		/// </summary>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetNotInSet(long per_page, long page)
		{
			return Photos_GetNotInSet(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue,
				DateTime.MinValue, PrivacyFilters.None, null, per_page, page);
		}

		/// <summary>
		/// A method for getting a list of photos which is not in a photoset
		/// </summary>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetNotInSet()
		{
			return Photos_GetNotInSet(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue,
				DateTime.MinValue, PrivacyFilters.None, null, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of photos which is not in a photoset
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch). If no upper limit is specified, the value is "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="max_taken_date">max_taken_date</param></param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="min_taken_date">min_taken_date</param> </param>
		/// <param name="privacy_filter">Using a privacy filter returns photos that match that criteria</param>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date, PrivacyFilters privacy_filter, string extras)
		{
			return Photos_GetNotInSet(min_upload_date, max_upload_date, min_taken_date,
				max_taken_date, privacy_filter, extras, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of photos which is not in a photoset
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch). If no upper limit is specified, the value is "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="max_taken_date">max_taken_date</param></param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="min_taken_date">min_taken_date</param> </param>
		/// <param name="privacy_filter">Using a privacy filter returns photos that match that criteria</param>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetNotInSet);
			
			if (min_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinUploadDate, DateUtilities.ConvertDateToGMT(min_upload_date));
			if (max_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxUploadDate, DateUtilities.ConvertDateToGMT(max_upload_date));
			if (min_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinTakenDate, DateUtilities.ConvertDateToMySQL(min_taken_date));
			if (max_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxTakenDate, DateUtilities.ConvertDateToMySQL(max_taken_date));
			if (privacy_filter != PrivacyFilters.None)
				parameters.Add(Language.API_PhotosMethod_Parameter_PrivacyFilter, ((int)privacy_filter).ToString());
			if (extras != null && extras != string.Empty)
				parameters.Add(Language.API_PhotosMethod_Parameter_Extras, extras);
			if (per_page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_PerPage, per_page.ToString());
			if (page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_Page, page.ToString());
            
			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse) AddToCache(
				parameters, typeof(PageOfSimplePhotosResponse), EntityTypes.Photos_GetNotInSet, Caller.ID);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);

			return response.Photos;
		}

		#endregion

		#region Photos.GetPerms

		/// <summary>
		/// Gets permissions for a photo
		/// </summary>
		/// <param name="photo_id">The id of the photo to get information for.</param>
		public Permissions Photos_GetPerms(string photo_id)
		{
			if (photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(Language.MissingRequiredArgument, Language.MissingRequiredArgument_Photo_ID);

			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetPerms);
			parameters.Add(Language.API_PhotosMethod_Parameter_PhotoID, photo_id);

			PermissionsResponse response = (PermissionsResponse) AddToCache(parameters,
				typeof(PermissionsResponse), EntityTypes.PhotoPerms, photo_id);
			if (response.Status == ResponseStatus.OK)
				return response.Permissions;
			else
				throw new FlickrException(response.Error);
		}

		#endregion

		#region Photos.GetRecent

		/// <summary>
		/// A method for getting a list of the most recent photos
		/// </summary>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetRecent(long per_page, long page)
		{
			return Photos_GetRecent(null, per_page, page);
		}

		/// <summary>
		/// A method for getting a list of the most recent photos
		/// </summary>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetRecent(string extras)
		{
			return Photos_GetRecent(extras, 0, 0);
		}

		/// <summary>
		/// A method for getting a list of the most recent photos
		/// </summary>
		/// <param name="extras">Extra information to fetch for each returned record. A comma-delimited list of extra information to fetch for each returned record. Currently supported fields are: <c>license</c>, <c>date_upload</c>, <c>date_taken</c>, <c>owner_name</c>, <c>icon_server</c>, <c>original_format</c>, <c>last_update</c></param>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetRecent(string extras, long per_page, long page)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetRecent);

			if (extras != null && extras != string.Empty)
				parameters.Add(Language.API_PhotosMethod_Parameter_Extras, extras);
			if (per_page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_PerPage, per_page.ToString());
			if (page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_Page, page.ToString());

			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse) AddToCache(
				parameters, typeof(PageOfSimplePhotosResponse), EntityTypes.Photos_GetRecent, Caller.ID);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);

			return response.Photos;
		}

		#endregion

		#region Photos.GetSizes

		/// <summary>
		/// Gets information about photo sizes
		/// </summary>
		/// <param name="photo_id">The id of the photo to get information for.</param>
		public PhotoSizes Photos_GetSizes(string photo_id)
		{
			if (photo_id == null || photo_id == string.Empty)
				throw new ArgumentException(Language.MissingRequiredArgument, Language.MissingRequiredArgument_Photo_ID);

			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetSizes);
			parameters.Add(Language.API_PhotosMethod_Parameter_PhotoID, photo_id);

			PhotoSizesResponse response = (PhotoSizesResponse) AddToCache(parameters,
				typeof(PhotoSizesResponse), EntityTypes.PhotoSizes, photo_id);
			if (response.Status == ResponseStatus.OK)
				return response.Sizes;
			else
				throw new FlickrException(response.Error);
		}

		#endregion

		#region Photos.GetWithGeoData

		/// <summary>
		/// A method for getting a list of photos that have been geotagged using the default set of arguments.
		/// </summary>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetWithGeoData()
		{
			return Photos_GetWithGeoData(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue,
				DateTime.MinValue, SortingOrder.DateTakenDescending, PrivacyFilters.None, null, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of photos that have been geotagged.
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch). If no upper limit is specified, the value is "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="max_taken_date">max_taken_date</param></param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now" . Taken dates will be automatically be converted to be displayed in the relevant time-zone of the user at <param name="min_taken_date">min_taken_date</param> </param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date)
		{
			return Photos_GetWithGeoData(min_upload_date, max_upload_date, min_taken_date,
				max_taken_date, SortingOrder.DateTakenDescending, PrivacyFilters.None, null, 100, 1);
		}

		/// <summary>
		/// A method for getting a list of photos that have been geotagged.
		/// </summary>
		/// <param name="min_upload_date">Minimum upload date. If not specified, all photos will be gathered which were uploaded before <param name="max_upload_date"></param> time.</param>
		/// <param name="max_upload_date">Maximum upload date. If not specified, all photos will be gathered which were uploaded after <param name="min_upload_date"></param> time.</param>
		/// <param name="min_taken_date">Minimum taken date. If no date is specified, the interval is all times (Now - since Epoch).</param>
		/// <param name="max_taken_date">Maximum taken date. If no lower limit is specified, the interval is from Jan 1 1970 00:00:00 GMT to "Now".</param>
		/// <param name="sort">The order in which to sort returned photos.</param>
		/// <param name="privacy_filter">Using a privacy filter returns photos that match that criteria</param>
		/// <param name="extras">Extra information to fetch for each returned record.</param>
		/// <param name="per_page">Number of photos to return per page. If this argument is omitted, it defaults to 100. The maximum allowed value is 500.</param>
		/// <param name="page">The page of results to return. If this argument is omitted, it defaults to 1.</param>
		/// <returns>Returns a PageOfSimplePhotos object containing requested photos</returns>
		public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date,
			DateTime max_taken_date, SortingOrder sort, PrivacyFilters privacy_filter, string extras, long per_page, long page)
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(Language.API_Method_Parameter_Name, PhotosApiMethods.GetWithGeoData);
			parameters.Add(Language.API_PhotosMethod_Parameter_Sort, Language.API_SortingOrders[(int) sort]);

			if (min_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinUploadDate, DateUtilities.ConvertDateToGMT(min_upload_date));
			if (max_upload_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxUploadDate, DateUtilities.ConvertDateToGMT(max_upload_date));
			if (min_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MinTakenDate, DateUtilities.ConvertDateToMySQL(min_taken_date));
			if (max_taken_date != DateTime.MinValue)
				parameters.Add(Language.API_PhotosMethod_Parameter_MaxTakenDate, DateUtilities.ConvertDateToMySQL(max_taken_date));
			if (privacy_filter != PrivacyFilters.None)
				parameters.Add(Language.API_PhotosMethod_Parameter_PrivacyFilter, ((int)privacy_filter).ToString());
			if (extras != null && extras != string.Empty)
				parameters.Add(Language.API_PhotosMethod_Parameter_Extras, extras);
			if (per_page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_PerPage, per_page.ToString());
			if (page > 0)
				parameters.Add(Language.API_PhotosMethod_Parameter_Page, page.ToString());

			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse) AddToCache(
				parameters, typeof(PageOfSimplePhotosResponse), EntityTypes.Photos_GetWithGeoData, Caller.ID);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);

			return response.Photos;
		}

		#endregion
	}
}
