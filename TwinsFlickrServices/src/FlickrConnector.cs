/*
 * Wraps a set of remote calls as public methods of the partial FlickrConnector class, and each
 * follows the same path. First it checks its required string arguments and throws
 * ArgumentException when one is null or empty. Then it fills a new Hashtable with a fixed first
 * entry and parameter entries whose keys and fixed values come from global::a.j, and hands the
 * table and the expected response type to SendRequest. The result is cast to that type: a Status
 * of ResponseStatus.OK yields its payload, and anything else becomes a FlickrException carrying
 * the reply's Error. Optional arguments enter the table only when set, convenience overloads
 * forward fixed defaults to one full overload, and the two comment-changing methods bypass caching
 * and then drop the photo's cached comments through the shared responseCache field.
 */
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
		/// <summary>
		/// Only photoset_id is required; extras, privacy_filter, per_page and page each add an
		/// entry only when non-empty, not PrivacyFilters.None, or positive, so passing null, None
		/// or 0 leaves that entry out of the request.
		/// </summary>
		public Twins.FlickrServices.PhotoSetPhotos
		PhotoSets_GetPhotos (string photoset_id, string extras, Twins.FlickrServices.PrivacyFilters
		privacy_filter, int per_page, int page)
		{
			// Null and the empty string are treated alike; a whitespace-only id passes this check
			// and is sent as given.
			if (photoset_id == null || photoset_id == string.Empty) {
				throw new ArgumentException (global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"
				), global::a.j (
					"cABoAG8AdABvAHMAZQB0AF8AaQBkAA=="
				));
			}
			// A fresh table is built for each call, so entries never carry over from one request
			// to the next.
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
			// The filter is sent as the decimal text of the enum's underlying integer, not as its
			// member name.
			if (privacy_filter != Twins.FlickrServices.PrivacyFilters.None) {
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
			// Any Status other than OK is turned into a FlickrException built from the reply's
			// Error, the same rule every method in this class follows.
			if (photoSetPhotosResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return photoSetPhotosResponse.PhotoSetPhotos;
			}
			throw new Twins.FlickrServices.FlickrException (photoSetPhotosResponse.Error);
		}

		/// <summary>
		/// comment_id is the only argument checked and sent; photo_id serves only as the key of the
		/// cached comments entry removed after the call.
		/// </summary>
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
			// Passes CachingModes.None, unlike the read methods, which call the two-argument
			// SendRequest overload.
			Twins.FlickrServices.ResponseBase
			responseBase = (Twins.FlickrServices.ResponseBase)SendRequest (hashtable, typeof (Twins.FlickrServices.ResponseBase), Twins.FlickrServices.CachingModes.None);
			// The cached comments for photo_id are removed before Status is checked, so a reply
			// that reports an error still clears the entry; only an exception thrown by
			// SendRequest skips this step.
			responseCache.DeleteItemFromCache (Twins.FlickrServices.EntityTypes.PhotoComments, photo_id);
			if (responseBase.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return;
			}
			throw new Twins.FlickrServices.FlickrException (responseBase.Error);
		}

		/// <summary>
		/// photoset_ids is sent as one string exactly as given; its contents are not split or
		/// checked here.
		/// </summary>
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
			// No payload is read from the reply; for the caller, success is simply that no
			// FlickrException is thrown.
			Twins.FlickrServices.ResponseBase responseBase = (Twins.FlickrServices
			.ResponseBase)SendRequest (hashtable, typeof (Twins.FlickrServices
			.ResponseBase));
			if (responseBase.Status != Twins.FlickrServices.ResponseStatus.OK) {
				throw new Twins.FlickrServices.FlickrException (responseBase.Error);
			}
		}

		/// <summary>
		/// photo_id is checked before photoset_id, so when both are missing the exception concerns
		/// photo_id.
		/// </summary>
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

		/// <summary>
		/// The overloads below fill in DateTime.MinValue for no date, null extras, 100 per page and
		/// page 1 before calling the four-argument version.
		/// </summary>
		public Twins.FlickrServices.Photos Interestingness_GetList ()
		{
			return this.Interestingness_GetList (DateTime.MinValue, null, 100L, 1L);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime date)
		{
			return this.Interestingness_GetList (date, null, 100L, 1L);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime
			date, string extras)
		{
			return this.Interestingness_GetList (date, extras, 100L, 1L);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime
			date, string extras, long per_page)
		{
			return this.Interestingness_GetList (date, extras, per_page, 1L);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (string extras)
		{
			return this.Interestingness_GetList (DateTime.MinValue, extras, 100L, 1L);
		}

		public Twins.FlickrServices.Photos Interestingness_GetList (string extras,
			long per_page)
		{
			return this.Interestingness_GetList (DateTime.MinValue, extras, per_page, 1L);
		}

		/// <summary>
		/// The int page widens implicitly to long when passed to the full overload.
		/// </summary>
		public Twins.FlickrServices.Photos Interestingness_GetList (string extras,
			long per_page, int page)
		{
			return this.Interestingness_GetList (DateTime.MinValue, extras, per_page, page);
		}

		/// <summary>
		/// DateTime.MinValue is the marker for leaving the date out, so that exact value can never
		/// be requested; per_page or page of 0 or less is also left out rather than sent.
		/// </summary>
		public Twins.FlickrServices.Photos Interestingness_GetList (DateTime date,
			string extras, long per_page, long page)
		{
			Hashtable hashtable = new Hashtable ();
			hashtable.Add (global::a.j (
				""
			), global::a.j (
				"ZgBsAGkAYwBrAHIALgBpAG4AdABlAHIAZQBzAHQAaQBuAGcAbgBlAHMAcwAuAGcAZQB0AEwAaQBzAHQA"
			));
			// The date becomes text through DateTime.ToString with the pattern string from
			// global::a.j, which formats using the current culture.
			if (date != DateTime.MinValue) {
				hashtable.Add (global::a.j (
					"ZABhAHQAZQA="
				), date.ToString (global::a.j (
					"WQBZAFkAWQAtAE0ATQAtAEQARAA="
				)));
			}
			if (extras != null && extras != string.Empty) {
				hashtable.Add (global::a.j (
					"ZQB4AHQAcgBhAHMA"
				), extras);
			}
			if (per_page > 0L) {
				hashtable.Add (global::a.j (
					"cABlAHIAXwBwAGEAZwBlAA=="
				), per_page.ToString ());
			}
			if (page > 0L) {
				hashtable.Add (global::a.j (
					"cABhAGcAZQA="
				), page.ToString ());
			}
			Twins.FlickrServices.PhotosResponse
			photosResponse = (Twins.FlickrServices.PhotosResponse)SendRequest (hashtable, typeof (Twins.FlickrServices.PhotosResponse));
			if (photosResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return photosResponse.Photos;
			}
			throw new Twins.FlickrServices.FlickrException (photosResponse.Error);
		}

		/// <summary>
		/// Both photo_id and comment_text are required; the value returned is the ID of the
		/// CommentID object in the reply.
		/// </summary>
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
			// Like the delete call, this bypasses caching and then clears the photo's cached
			// comments before the status check, so a later comments read for this photo does not
			// find the entry removed here.
			Twins.FlickrServices.CommentIDResponse
			commentIDResponse = (Twins.FlickrServices.CommentIDResponse)SendRequest (hashtable, typeof (Twins.FlickrServices.CommentIDResponse), Twins.FlickrServices.CachingModes.None);
			responseCache.DeleteItemFromCache (Twins.FlickrServices.EntityTypes.PhotoComments, photo_id);
			if (commentIDResponse.Status == Twins.FlickrServices.ResponseStatus.OK) {
				return commentIDResponse.CommentID.ID;
			}
			throw new Twins.FlickrServices.FlickrException (commentIDResponse.Error);
		}

		/// <summary>
		/// TagPeriods.NONE and a count of 0 are the defaults these overloads pass, and the full
		/// overload treats both as leave-out markers.
		/// </summary>
		public Twins.FlickrServices.HotTags Tags_GetHotList ()
		{
			return this.Tags_GetHotList (TagPeriods.NONE, 0);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList (int count)
		{
			return this.Tags_GetHotList (TagPeriods.NONE, count);
		}

		public Twins.FlickrServices.HotTags Tags_GetHotList (TagPeriods period)
		{
			return this.Tags_GetHotList (period, 0);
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
			// The period is sent as its enum member name in lower case, produced by ToString and
			// then ToLower, which uses the current culture.
			if (period != TagPeriods.NONE) {
				hashtable.Add (global::a.j (
					""
				), period.ToString ().ToLower ());
			}
			// count is sent only when positive; 0 or a negative number adds no entry.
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

		/// <summary>
		/// Requires photo_id and returns the reply's Photo property rather than a separate tag list
		/// object.
		/// </summary>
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

		/// <summary>
		/// Forwarding null means no user entry is added, so the request carries only the fixed
		/// first entry.
		/// </summary>
		public Twins.FlickrServices.UserTags Tags_GetListUser ()
		{
			return this.Tags_GetListUser (null);
		}

		/// <summary>
		/// user_id is optional; null or empty leaves it out of the table.
		/// </summary>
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

		/// <summary>
		/// Forwards null, which the next overload treats as no user.
		/// </summary>
		public Twins.FlickrServices.PopularUserTags Tags_GetListUserPopular ()
		{
			return this.Tags_GetListUserPopular (null);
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
			return this.Tags_GetListUserRaw (null);
		}

		/// <summary>
		/// tag is optional here, unlike Tags_GetRelated, where a null or empty tag throws
		/// ArgumentException before any request is built.
		/// </summary>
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
			// The check runs before the Hashtable is created, so nothing is sent for a missing
			// tag.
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
			// The two-argument overload is used, as in every other read method here, and
			// RelatedTags is returned only on an OK status.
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
