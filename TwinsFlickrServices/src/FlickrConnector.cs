using System;
using System.Security.Cryptography;
using System.Collections;
using System.Resources;
using System.Web;
using System.Web.Caching;

namespace Twins.FlickrServices
{
	public sealed partial class FlickrConnector
	{
		public Twins.FlickrServices.PhotoSetPhotos
		PhotoSets_GetPhotos (string photoset_id, string extras, Twins.FlickrServices.PrivacyFilters
		privacy_filter, int per_page, int page)
		{
			if (photoset_id == null || photoset_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkAA=="
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (""), global::a.j (
				"ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwBlAHQAcwAuAGcAZQB0AFAAaABvAHQAbwBzAA=="
			));
			hashtable.Add (global::a.j (
				"cABoAG8AdABvAHMAZQB0AF8AaQBkAA=="
			), photoset_id);
			if (extras != null && extras != string.Empty) {
				hashtable.Add (global::a.j (
					"ZQB4AHQAcgBhAHMA"
				), extras);
			}
			if ((int)privacy_filter != 0) {
				hashtable.Add (global::a.j (
					""
				), ((int)privacy_filter).ToString ());
			}
			if (per_page > 0) {
				hashtable.Add (global::a.j (
					""
				), per_page.ToString ());
			}
			if (page > 0) {
				hashtable.Add (global::a.j (
					""
				), page.ToString ());
			}
			Twins.FlickrServices.PhotoSetPhotosResponse
			photoSetPhotosResponse = (Twins.FlickrServices.PhotoSetPhotosResponse)SendRequest (hashtable, typeof (Twins.FlickrServices.PhotoSetPhotosResponse));
			if (photoSetPhotosResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return photoSetPhotosResponse.PhotoSetPhotos;
			}
			throw new Twins.FlickrServices.FlickrException (photoSetPhotosResponse.Error);
		}

		public void Photos_Comments_DeleteComment (string photo_id, string comment_id)
		{
			if (comment_id == null || comment_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					""
				), global::a.j (
					""
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGMAbwBtAG0AZQBuAHQAcwAuAGQAZQBsAGUAdABlAEMAbwBtAG0AZQBuAHQA"
			));
			hashtable.Add (global::a.j (
				""
			), comment_id);
			Twins.FlickrServices.ResponseBase
			responseBase = (Twins.FlickrServices.ResponseBase)SendRequest (hashtable, typeof (Twins.FlickrServices.ResponseBase), Twins.FlickrServices.CachingModes.None);
			responseCache.DeleteItemFromCache (Twins.FlickrServices.EntityTypes.PhotoComments, photo_id);
			if (responseBase.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return;
			}
			throw new Twins.FlickrServices.FlickrException (responseBase.Error);
		}

		public void PhotoSets_OrderSets (string photoset_ids)
		{
			if (photoset_ids == null || photoset_ids == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkAHMAIABtAHUAcwB0ACAAYgBlACAAcwBwAGUAYwBpAGYAaQBlAGQALgA="
				), global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkAHMA"
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwBlAHQAcwAuAG8AcgBkAGUAcgBTAGUAdABzAA=="
			));
			hashtable.Add (global::a.j (
				"cABoAG8AdABvAHMAZQB0AF8AaQBkAHMA"
			), photoset_ids);
			Twins.FlickrServices.ResponseBase responseBase = (Twins.FlickrServices
			.ResponseBase)SendRequest (hashtable, typeof (Twins.FlickrServices
			.ResponseBase));
			if (responseBase.Status != Twins.FlickrServices.ResponseStatus.OK) {
				throw new Twins.FlickrServices.FlickrException (responseBase.Error);
			}
		}

		public void PhotoSets_RemovePhoto (string photoset_id, string photo_id)
		{
			if (photo_id == null || photo_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					""
				));
			}
			if (photoset_id == null || photoset_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkAA=="
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				"bQBlAHQAaABvAGQA"
			), global::a.j (
				""
			));
			hashtable.Add (global::a.j (
				"cABoAG8AdABvAF8AaQBkAA=="
			), photo_id);
			hashtable.Add (global::a.j (
				"cABoAG8AdABvAHMAZQB0AF8AaQBkAA=="
			), photoset_id);
			Twins.FlickrServices.ResponseBase responseBase = (Twins.FlickrServices
			.ResponseBase)SendRequest (hashtable, typeof (Twins.FlickrServices
			.ResponseBase));
			if (responseBase.Status != Twins.FlickrServices.ResponseStatus.OK) {
				throw new Twins.FlickrServices.FlickrException (responseBase.Error);
			}
		}

		public Twins.FlickrServices.Photos Interestingness_GetList ()
		{
			DateTime dateTime = DateTime.MinValue;
			string json = null;
			long num = 100L;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime date)
		{
			DateTime dateTime = date;
			string json = null;
			long num = 100L;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime
			date, string extras)
		{
			DateTime dateTime = date;
			string json = extras;
			long num = 100L;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime
			date, string extras, long per_page)
		{
			DateTime dateTime = date;
			string json = extras;
			long num = per_page;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (string extras)
		{
			DateTime dateTime = DateTime.MinValue;
			string json = extras;
			long num = 100L;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (string extras,
			long per_page)
		{
			DateTime dateTime = DateTime.MinValue;
			string json = extras;
			long num = per_page;
			long num2 = 1L;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (string extras,
			long per_page, int page)
		{
			DateTime dateTime = DateTime.MinValue;
			string json = extras;
			long num = per_page;
			long num2 = page;
			return this.Interestingness_GetList (dateTime, json, num, num2);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime date,
			string extras, long per_page, long page)
		{
			Hashtable hashtable_ = new Hashtable ();
			hashtable_.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgBpAG4AdABlAHIAZQBzAHQAaQBuAGcAbgBlAHMAcwAuAGcAZQB0AEwAaQBzAHQA"
			));
			if (date != DateTime.MinValue) {
				hashtable_.Add (global::a.j (
					"ZABhAHQAZQA="
				), date.ToString (global::a.j (
					"WQBZAFkAWQAtAE0ATQAtAEQARAA="
				)));
			}
			if (extras != null && extras != string.Empty) {
				hashtable_.Add (global::a.j (
					"ZQB4AHQAcgBhAHMA"
				), extras);
			}
			if (per_page > 0L) {
				hashtable_.Add (global::a.j (
					"cABlAHIAXwBwAGEAZwBlAA=="
				), per_page.ToString ());
			}
			if (page > 0L) {
				hashtable_.Add (global::a.j (
					"cABhAGcAZQA="
				), page.ToString ());
			}
			Twins.FlickrServices.PhotosResponse
			photosResponse = (Twins.FlickrServices.PhotosResponse)SendRequest (hashtable_, typeof (Twins.FlickrServices.PhotosResponse));
			if (photosResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return photosResponse.Photos;
			}
			throw new Twins.FlickrServices.FlickrException (photosResponse.Error);
		}

		public string Photos_Comments_AddComment (string photo_id,
			string comment_text)
		{
			if (photo_id == null || photo_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					""
				));
			}
			if (comment_text == null || comment_text == string.Empty) {
				throw new ArgumentException (global::a.j (
					"YwBvAG0AbQBlAG4AdABfAHQAZQB4AHQAIABtAHUAcwB0ACAAYgBlACAAcwBwAGUAYwBpAGYAaQBlAGQALgA="
				), global::a.j (
					"YwBvAG0AbQBlAG4AdABfAHQAZQB4AHQA"
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				"bQBlAHQAaABvAGQA"
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgBwAGgAbwB0AG8AcwAuAGMAbwBtAG0AZQBuAHQAcwAuAGEAZABkAEMAbwBtAG0AZQBuAHQA"
			));
			hashtable.Add (global::a.j (
				"cABoAG8AdABvAF8AaQBkAA=="
			), photo_id);
			hashtable.Add (global::a.j (
				"YwBvAG0AbQBlAG4AdABfAHQAZQB4AHQA"
			), comment_text);
			Twins.FlickrServices.CommentIDResponse
			commentIDResponse = (Twins.FlickrServices.CommentIDResponse)SendRequest (hashtable, typeof (Twins.FlickrServices.CommentIDResponse), Twins.FlickrServices.CachingModes.None);
			responseCache.DeleteItemFromCache (Twins.FlickrServices.EntityTypes.PhotoComments, photo_id);
			if (commentIDResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return commentIDResponse.CommentID.ID;
			}
			throw new Twins.FlickrServices.FlickrException (commentIDResponse.Error);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList ()
		{
			TagPeriods period = TagPeriods.NONE;
			int count = 0;
			return this.Tags_GetHotList (period, count);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList (int count)
		{
			TagPeriods period = TagPeriods.NONE;
			int count2 = count;
			return this.Tags_GetHotList (period, count2);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList (TagPeriods period)
		{
			TagPeriods period2 = period;
			int count = 0;
			return this.Tags_GetHotList (period2, count);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList (TagPeriods period,
			int count)
		{
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQAaABvAHQATABpAHMAdAA="
			));
			if (period != TagPeriods.NONE) {
				hashtable.Add (global::a.j (
					""
				), period.ToString ().ToLower ());
			}
			if (count > 0) {
				hashtable.Add (global::a.j (
					"YwBvAHUAbgB0AA=="
				), count.ToString ());
			}
			Twins.FlickrServices.HotTagsResponse hotTagsResponse = (Twins.FlickrServices
			.HotTagsResponse)SendRequest (hashtable, typeof (Twins.FlickrServices
			.HotTagsResponse));
			if (hotTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return hotTagsResponse.HotTags;
			}
			throw new Twins.FlickrServices.FlickrException (hotTagsResponse.Error);
		}

		public Twins.FlickrServices.PhotoFullTags Tags_GetListPhoto (string
			photo_id)
		{
			if (photo_id == null || photo_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					""
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQATABpAHMAdABQAGgAbwB0AG8A"
			));
			hashtable.Add (global::a.j (
				""
			), photo_id);
			Twins.FlickrServices.PhotoFullTagsResponse photoFullTagsResponse =
				(Twins.FlickrServices.PhotoFullTagsResponse)SendRequest (hashtable, typeof
					(Twins.FlickrServices.PhotoFullTagsResponse));
			if (photoFullTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return photoFullTagsResponse.Photo;
			}
			throw new Twins.FlickrServices.FlickrException (photoFullTagsResponse
				.Error);
		}

		public Twins.FlickrServices.UserTags Tags_GetListUser ()
		{
			string user_id = null;
			return this.Tags_GetListUser (user_id);
		}

		public Twins.FlickrServices.UserTags Tags_GetListUser (string user_id)
		{
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQATABpAHMAdABVAHMAZQByAA=="
			));
			if (user_id != null && user_id != string.Empty) {
				hashtable.Add (global::a.j (
					""
				), user_id);
			}
			Twins.FlickrServices.UserTagsResponse userTagsResponse = (Twins.FlickrServices
			.UserTagsResponse)SendRequest (hashtable, typeof (Twins.FlickrServices
			.UserTagsResponse));
			if (userTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return userTagsResponse.UserTags;
			}
			throw new Twins.FlickrServices.FlickrException (userTagsResponse.Error);
		}

		public Twins.FlickrServices.PopularUserTags Tags_GetListUserPopular ()
		{
			string user_id = null;
			return this.Tags_GetListUserPopular (user_id);
		}

		public Twins.FlickrServices.PopularUserTags Tags_GetListUserPopular (
			string user_id)
		{
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQATABpAHMAdABVAHMAZQByAFAAbwBwAHUAbABhAHIA"
			));
			if (user_id != null && user_id != string.Empty) {
				hashtable.Add (global::a.j (
					""
				), user_id);
			}
			Twins.FlickrServices.PopularUserTagsResponse popularUserTagsResponse = (
				Twins.FlickrServices.PopularUserTagsResponse)SendRequest (hashtable, typeof
					(Twins.FlickrServices.PopularUserTagsResponse));
			if (popularUserTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return popularUserTagsResponse.PopularUserTags;
			}
			throw new Twins.FlickrServices.FlickrException (popularUserTagsResponse.Error);
		}

		public Twins.FlickrServices.RawTags Tags_GetListUserRaw ()
		{
			string tag = null;
			return this.Tags_GetListUserRaw (tag);
		}

		public Twins.FlickrServices.RawTags Tags_GetListUserRaw (string tag)
		{
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQATABpAHMAdABVAHMAZQByAFIAYQB3AA=="
			));
			if (tag != null && tag != string.Empty) {
				hashtable.Add (global::a.j (
					""
				), tag);
			}
			Twins.FlickrServices.RawTagsResponse rawTagsResponse = (Twins.FlickrServices
			.RawTagsResponse)SendRequest (hashtable, typeof (Twins.FlickrServices
			.RawTagsResponse));
			if (rawTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return rawTagsResponse.RawTags;
			}
			throw new Twins.FlickrServices.FlickrException (rawTagsResponse.Error);
		}

		public Twins.FlickrServices.RelatedTags Tags_GetRelated (string tag)
		{
			if (tag == null || tag == string.Empty) {
				throw new ArgumentException (global::a.j (
					""
				), global::a.j (
					""
				));
			}
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgB0AGEAZwBzAC4AZwBlAHQAUgBlAGwAYQB0AGUAZAA="
			));
			hashtable.Add (global::a.j (
				""
			), tag);
			Twins.FlickrServices.RelatedTagsResponse relatedTagsResponse = (Twins
			.FlickrServices.RelatedTagsResponse)SendRequest (hashtable, typeof (Twins
			.FlickrServices.RelatedTagsResponse));
			if (relatedTagsResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return relatedTagsResponse.RelatedTags;
			}
			throw new Twins.FlickrServices.FlickrException (relatedTagsResponse
			.Error);
		}
	}
}
