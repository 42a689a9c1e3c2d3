using System;
using System.Collections.Generic;

namespace Twins.FlickrServices
{
	/// <summary>
	/// The answers a connector keeps, each under the key of the entity and id it is about and,
	/// within a key, under its request URL.
	/// </summary>
	internal sealed class ResponseCache
	{
		private readonly Dictionary<string, Dictionary<string, CacheItem>> items =
			new Dictionary<string, Dictionary<string, CacheItem>>();
		private readonly Dictionary<string, CallDetails> calls = new Dictionary<string, CallDetails>();

		public string GetRequestKey(EntityTypes entity, string id)
		{
			return entity + "/" + id;
		}

		/// <summary>
		/// Keeps the item for the lifetime under the key; the key's call details are made when the
		/// key is first filled.
		/// </summary>
		public void AddToCache(CacheItem item, TimeSpan lifetime, string key)
		{
			lock (items)
			{
				Dictionary<string, CacheItem> held;
				if (!items.TryGetValue(key, out held))
					items[key] = held = new Dictionary<string, CacheItem>();
				item.Expires = DateTime.UtcNow + lifetime;
				held[item.Url] = item;
				if (!calls.ContainsKey(key))
					calls[key] = new CallDetails(DateTime.UtcNow);
			}
		}

		/// <summary>
		/// The content held for the URL under the key, or null when none is held or it expired.
		/// </summary>
		public string GetItem(string key, string url)
		{
			lock (items)
			{
				Dictionary<string, CacheItem> held;
				CacheItem item;
				if (items.TryGetValue(key, out held) && held.TryGetValue(url, out item) && item.Expires > DateTime.UtcNow)
					return item.Content;
				return null;
			}
		}

		public CallDetails GetCallDetails(EntityTypes entity, string id)
		{
			lock (items)
			{
				CallDetails details;
				calls.TryGetValue(GetRequestKey(entity, id), out details);
				return details;
			}
		}

		/// <summary>
		/// Drops the items and the call details of the entity and id.
		/// </summary>
		public void DeleteItemFromCache(EntityTypes entity, string id)
		{
			string key = GetRequestKey(entity, id);
			lock (items)
			{
				items.Remove(key);
				calls.Remove(key);
			}
		}
	}

	internal sealed class CacheItem
	{
		public CacheItem(string url, string content, CachingModes mode)
		{
			Url = url;
			Content = content;
			Mode = mode;
		}

		public string Url { get; private set; }
		public string Content { get; private set; }
		public CachingModes Mode { get; private set; }
		public DateTime Expires { get; set; }
	}

	/// <summary>
	/// When a cache key was first filled, in UTC.
	/// </summary>
	internal sealed class CallDetails
	{
		public CallDetails(DateTime dateCalled)
		{
			DateCalled = dateCalled;
		}

		public DateTime DateCalled { get; private set; }
	}
}
