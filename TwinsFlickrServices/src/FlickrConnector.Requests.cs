using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace Twins.FlickrServices
{
	/// <summary>
	/// Client of Flickr's REST API: signs each request with the shared secret, sends it with HTTP
	/// GET to the endpoint and reads the XML answer, keeping answers in its cache.
	/// </summary>
	public sealed partial class FlickrConnector
	{
		private readonly string endpoint;
		private readonly string apiKey;
		private readonly string sharedSecret;
		private readonly ResponseCache responseCache = new ResponseCache();
		private readonly TimeSpan cacheLifetime;
		private readonly bool keepRawPhotoInfo;

		/// <param name="endpoint">URL of the REST endpoint.</param>
		/// <param name="apiKey">The application's API key.</param>
		/// <param name="sharedSecret">The shared secret that signs the requests.</param>
		/// <param name="callerId">The account the connector acts for.</param>
		/// <param name="cacheLifetime">How long a cached answer is kept.</param>
		public FlickrConnector(string endpoint, string apiKey, string sharedSecret, string callerId, TimeSpan cacheLifetime)
		{
			this.endpoint = endpoint;
			this.apiKey = apiKey;
			this.sharedSecret = sharedSecret;
			this.cacheLifetime = cacheLifetime;
			Caller = new User(callerId);
		}

		/// <summary>
		/// The account the connector acts for.
		/// </summary>
		public User Caller { get; private set; }

		/// <summary>
		/// The endpoint, the API key and the parameters, URL-encoded, and api_sig: the lower-case hex
		/// MD5 of the secret followed by every name and value, sorted by name.
		/// </summary>
		private string GetRequestUrl(Hashtable parameters, string secret)
		{
			var sorted = new SortedList(StringComparer.Ordinal);
			foreach (DictionaryEntry parameter in parameters)
				sorted.Add(parameter.Key.ToString(), parameter.Value.ToString());
			sorted.Add(Language.API_Key_Parameter_Name, apiKey);

			var signature = new StringBuilder(secret);
			var url = new StringBuilder(endpoint);
			char separator = endpoint.IndexOf('?') < 0 ? '?' : '&';
			foreach (DictionaryEntry parameter in sorted)
			{
				signature.Append(parameter.Key).Append(parameter.Value);
				url.Append(separator).Append(HttpUtility.UrlEncode((string) parameter.Key))
					.Append('=').Append(HttpUtility.UrlEncode((string) parameter.Value));
				separator = '&';
			}

			url.Append('&').Append(Language.API_Signature_Parameter_Name).Append('=');
			using (MD5 md5 = MD5.Create())
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(signature.ToString())))
					url.Append(b.ToString("x2"));
			return url.ToString();
		}

		private object FormatResponse(string xml, Type responseType)
		{
			using (var reader = new StringReader(xml))
				return new XmlSerializer(responseType).Deserialize(reader);
		}

		private object AddToCache(Hashtable parameters, Type responseType, EntityTypes entity, string id)
		{
			return FormatResponse(AddToCache(parameters, CachingModes.Custom, entity, id), responseType);
		}

		/// <summary>
		/// The answer's text: from the cache when this request is held under the entity and id,
		/// else from the server, kept in the cache unless the mode is None.
		/// </summary>
		private string AddToCache(Hashtable parameters, CachingModes mode, EntityTypes entity, string id)
		{
			return GetResponse(GetRequestUrl(parameters, sharedSecret), mode, responseCache.GetRequestKey(entity, id));
		}

		private CacheItem CreateCacheItem(string url, string content, CachingModes mode)
		{
			return new CacheItem(url, content, mode);
		}

		private object SendRequest(Hashtable parameters, Type responseType)
		{
			return SendRequest(parameters, responseType, CachingModes.None);
		}

		/// <summary>
		/// Fetches and formats the answer through the cache mode given, keyed by the request itself.
		/// </summary>
		private object SendRequest(Hashtable parameters, Type responseType, CachingModes mode)
		{
			string url = GetRequestUrl(parameters, sharedSecret);
			return FormatResponse(GetResponse(url, mode, url), responseType);
		}

		private string GetResponse(string url, CachingModes mode, string key)
		{
			string content = responseCache.GetItem(key, url);
			if (content != null)
				return content;

			using (var client = new WebClient { Encoding = Encoding.UTF8 })
				content = client.DownloadString(url);
			if (mode != CachingModes.None)
				responseCache.AddToCache(CreateCacheItem(url, content, mode), cacheLifetime, key);
			return content;
		}
	}

	/// <summary>
	/// An account of the API.
	/// </summary>
	public sealed class User
	{
		public User(string id)
		{
			ID = id;
		}

		public string ID { get; private set; }
	}
}
