// Stand-in Flickr REST server, for the tests and the example: Flickr itself can't be reached from
// here. It listens on 127.0.0.1, checks the API key and the request signature, and computes the
// answers of the flickr.photos methods that FlickrConnector sends from a photos file of its own
// XML form, read anew for each request.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FlickrStub
{
	public sealed class FlickrStubServer : IDisposable
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		private readonly HttpListener listener = new HttpListener();
		private readonly string apiKey;
		private readonly string secret;
		private readonly string photosFile;

		public FlickrStubServer(int port, string apiKey, string secret, string photosFile)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			this.apiKey = apiKey;
			this.secret = secret;
			this.photosFile = photosFile;
		}

		/// <summary>
		/// Usage: FlickrStub.exe port api_key shared_secret photos.xml
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length != 4)
			{
				Console.Error.WriteLine("usage: FlickrStub.exe <port> <api_key> <shared_secret> <photos.xml>");
				return 2;
			}
			var server = new FlickrStubServer(int.Parse(args[0]), args[1], args[2], args[3]);
			server.Start();
			Console.WriteLine("Flickr stand-in listening on http://127.0.0.1:" + args[0] + "/services/rest/");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString, context.Request.Url).ToString());
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		private XElement Answer(NameValueCollection query, Uri url)
		{
			if (query["api_key"] != apiKey)
				return Fail(100, "Invalid API Key (Key not found)");
			// Here every call must be signed, so an unsigned call fails with 97, while Flickr also
			// accepts unsigned calls to methods that need no authentication.
			if (query["api_sig"] == null)
				return Fail(97, "Missing signature");
			if (query["api_sig"] != Sign(query))
				return Fail(96, "Invalid signature");

			XElement[] photos = XDocument.Load(photosFile).Root.Elements("photo").ToArray();
			string method = query["method"];
			switch (method)
			{
				case "flickr.photos.getInfo":
				case "flickr.photos.getPerms":
				case "flickr.photos.getSizes":
					XElement photo = photos.FirstOrDefault(p => (string) p.Attribute("id") == query["photo_id"]);
					if (photo == null)
						return Fail(1, "Photo not found");
					if (method == "flickr.photos.getInfo")
						return Ok(Info(photo));
					if (method == "flickr.photos.getPerms")
						return Ok(Perms(photo));
					return Ok(Sizes(photo, url));
				case "flickr.photos.getRecent":
					// Any date bounds, privacy filter and sort sent are applied here too, whereas
					// Flickr's getRecent takes only extras, per_page and page.
					return Ok(Page(photos.Where(p => Int(p, "ispublic") == 1), query));
				case "flickr.photos.getUntagged":
					return Ok(Page(photos.Where(p => Text(p, "tags") == ""), query));
				case "flickr.photos.getNotInSet":
					return Ok(Page(photos.Where(p => Text(p, "sets") == ""), query));
				case "flickr.photos.getWithGeoData":
					return Ok(Page(photos.Where(p => Text(p, "latitude") != ""), query));
				default:
					return Fail(112, "Method \"" + method + "\" not found");
			}
		}

		/// <summary>
		/// MD5 of the secret followed by every parameter but api_sig, name and value, sorted by name.
		/// </summary>
		private string Sign(NameValueCollection query)
		{
			var text = new StringBuilder(secret);
			foreach (string name in query.AllKeys.Where(k => k != "api_sig").OrderBy(k => k, StringComparer.Ordinal))
				text.Append(name).Append(query[name]);
			using (MD5 md5 = MD5.Create())
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("x2")));
		}

		private static XElement Info(XElement photo)
		{
			// Gives only id, owner, title, visibility, dates and tags, where Flickr's getInfo also
			// returns the description, comments, urls and more. Each tag's raw value is its text,
			// and its author is the photo's owner.
			return new XElement("photo", new XAttribute("id", Text(photo, "id")),
				new XElement("owner", new XAttribute("nsid", Text(photo, "owner"))),
				new XElement("title", Text(photo, "title")),
				new XElement("visibility", Visibility(photo)),
				new XElement("dates",
					new XAttribute("posted", UnixTime(Text(photo, "uploaded"))),
					new XAttribute("taken", Text(photo, "taken")),
					new XAttribute("lastupdate", UnixTime(Text(photo, "lastupdate")))),
				new XElement("tags", Words(photo, "tags").Select(tag =>
					new XElement("tag", new XAttribute("author", Text(photo, "owner")), new XAttribute("raw", tag), tag))));
		}

		private static XElement Perms(XElement photo)
		{
			return new XElement("perms", new XAttribute("id", Text(photo, "id")), Visibility(photo),
				new XAttribute("permcomment", Int(photo, "permcomment")),
				new XAttribute("permaddmeta", Int(photo, "permaddmeta")));
		}

		/// <summary>
		/// Square, then each size whose longest side is below the original's, then the original.
		/// </summary>
		private static XElement Sizes(XElement photo, Uri url)
		{
			int width = Int(photo, "width"), height = Int(photo, "height"), longest = Math.Max(width, height);
			var sizes = new XElement("sizes", Size(photo, url, "Square", 75, 75));
			// Only these four scaled sizes are offered, fewer than Flickr lists, and their source
			// URLs point at this server.
			foreach (var size in new[] { Tuple.Create("Thumbnail", 100), Tuple.Create("Small", 240),
				Tuple.Create("Medium", 500), Tuple.Create("Large", 1024) })
			{
				if (longest > size.Item2)
					sizes.Add(Size(photo, url, size.Item1, (int) Math.Round((double) width * size.Item2 / longest),
						(int) Math.Round((double) height * size.Item2 / longest)));
			}
			sizes.Add(Size(photo, url, "Original", width, height));
			return sizes;
		}

		private static XElement Size(XElement photo, Uri url, string label, int width, int height)
		{
			return new XElement("size", new XAttribute("label", label), new XAttribute("width", width),
				new XAttribute("height", height),
				new XAttribute("source", url.GetLeftPart(UriPartial.Authority) + "/photos/" + Text(photo, "id") + "_" + label.ToLowerInvariant() + ".jpg"));
		}

		/// <summary>
		/// The photos within the upload and taken bounds and the privacy filter, sorted, one page.
		/// </summary>
		private static XElement Page(IEnumerable<XElement> photos, NameValueCollection query)
		{
			if (query["min_upload_date"] != null)
				photos = photos.Where(p => UnixTime(Text(p, "uploaded")) >= long.Parse(query["min_upload_date"]));
			if (query["max_upload_date"] != null)
				photos = photos.Where(p => UnixTime(Text(p, "uploaded")) <= long.Parse(query["max_upload_date"]));
			if (query["min_taken_date"] != null)
				photos = photos.Where(p => string.CompareOrdinal(Text(p, "taken"), query["min_taken_date"]) >= 0);
			if (query["max_taken_date"] != null)
				photos = photos.Where(p => string.CompareOrdinal(Text(p, "taken"), query["max_taken_date"]) <= 0);
			if (query["privacy_filter"] != null)
			{
				// ispublic, isfriend and isfamily of the photos each filter value selects.
				string wanted = new[] { "", "100", "010", "001", "011", "000" }[int.Parse(query["privacy_filter"])];
				photos = photos.Where(p => "" + Int(p, "ispublic") + Int(p, "isfriend") + Int(p, "isfamily") == wanted);
			}

			string[] sort = (query["sort"] ?? "date-posted-desc").Split('-');
			// Interestingness is not modelled: its sort values order by upload date, unlike
			// Flickr.
			Func<XElement, string> key = p => sort[1] == "taken" ? Text(p, "taken") : Text(p, "uploaded");
			photos = sort[sort.Length - 1] == "asc" ? photos.OrderBy(key, StringComparer.Ordinal) : photos.OrderByDescending(key, StringComparer.Ordinal);

			XElement[] all = photos.ToArray();
			int perPage = Math.Min(query["per_page"] == null ? 100 : int.Parse(query["per_page"]), 500);
			int page = query["page"] == null ? 1 : int.Parse(query["page"]);
			return new XElement("photos", new XAttribute("page", page),
				new XAttribute("pages", (all.Length + perPage - 1) / perPage),
				new XAttribute("perpage", perPage), new XAttribute("total", all.Length),
				all.Skip((page - 1) * perPage).Take(perPage).Select(p => new XElement("photo",
					new XAttribute("id", Text(p, "id")), new XAttribute("owner", Text(p, "owner")),
					new XAttribute("title", Text(p, "title")), Visibility(p))));
		}

		private static XAttribute[] Visibility(XElement photo)
		{
			return new[] { new XAttribute("ispublic", Int(photo, "ispublic")),
				new XAttribute("isfriend", Int(photo, "isfriend")), new XAttribute("isfamily", Int(photo, "isfamily")) };
		}

		private static XElement Ok(XElement payload)
		{
			return new XElement("rsp", new XAttribute("stat", "ok"), payload);
		}

		private static XElement Fail(int code, string message)
		{
			return new XElement("rsp", new XAttribute("stat", "fail"),
				new XElement("err", new XAttribute("code", code), new XAttribute("msg", message)));
		}

		private static string Text(XElement photo, string name)
		{
			return ((string) photo.Attribute(name) ?? "").Trim();
		}

		private static int Int(XElement photo, string name)
		{
			string text = Text(photo, name);
			return text == "" ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		}

		private static string[] Words(XElement photo, string name)
		{
			return Text(photo, name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		private static long UnixTime(string date)
		{
			DateTime utc = DateTime.ParseExact(date, DateFormat, CultureInfo.InvariantCulture,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
			return (long) (utc - Epoch).TotalSeconds;
		}
	}
}
