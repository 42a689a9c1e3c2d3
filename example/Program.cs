using System;
using System.Drawing;
using System.IO;
using System.Threading;
using Twins.FlickrServices;
using Twins.PluginsInterface.Searching;
using Twins.Thumbnails;

namespace Example
{
	/// <summary>
	/// A caller of the library:
	///   thumbs &lt;image&gt;...                 prints the thumbnail made for each image
	///   search &lt;folder&gt; &lt;pattern&gt; &lt;text&gt;  prints the files whose text contains text
	///   flickr &lt;endpoint&gt; &lt;photo_id&gt;      prints a photo's title and sizes, and the recent photos
	/// </summary>
	public static class Program
	{
		// The key and secret the README starts the Flickr stand-in with.
		private const string ApiKey = "example-key";
		private const string SharedSecret = "example-secret";

		public static int Main(string[] args)
		{
			if (args.Length >= 2 && args[0] == "thumbs")
				Thumbs(args);
			else if (args.Length == 4 && args[0] == "search")
				Search(args[1], args[2], args[3]);
			else if (args.Length == 3 && args[0] == "flickr")
				Flickr(args[1], args[2]);
			else
			{
				Console.Error.WriteLine("usage: Example.exe thumbs <image>... | search <folder> <pattern> <text> | flickr <endpoint> <photo_id>");
				return 2;
			}
			return 0;
		}

		private static void Thumbs(string[] args)
		{
			for (int i = 1; i < args.Length; i++)
			{
				ThumbnailData data = ThumbnailsManager.GetThumbnail(args[i], new Size(128, 128));
				using (Image preview = Image.FromFile(data.ThumbnailPath))
					Console.WriteLine("{0} -> {1} {2}x{3} {4}", args[i], data.ThumbnailPath, preview.Width, preview.Height,
						data.ProcessedNow ? "made" : "reused");
			}
			ThumbnailsManager.Dispose();
		}

		private static void Search(string folder, string pattern, string text)
		{
			var launcher = new SearchLauncher(folder, pattern, true);
			if (!launcher.Loaded)
				return;
			var done = new ManualResetEvent(false);
			launcher.SearchCompleted += delegate { done.Set(); };
			launcher.BeginSearch(new ProviderInstance(new TextPlugin(), new ProviderParameters(), 0),
				new SearchParameters { Text = text });
			done.WaitOne();
			foreach (ExaminedFile file in launcher.MatchedFiles)
				Console.WriteLine(file.Path);
		}

		private static void Flickr(string endpoint, string photoId)
		{
			var flickr = new FlickrConnector(endpoint, ApiKey, SharedSecret, "me", TimeSpan.FromMinutes(5));
			Console.WriteLine("title: " + flickr.Photos_GetInfo(photoId).Title);
			foreach (PhotoSize size in flickr.Photos_GetSizes(photoId).Sizes)
				Console.WriteLine("size: {0} {1}x{2}", size.Label, size.Width, size.Height);
			foreach (SimplePhoto photo in flickr.Photos_GetRecent(null, 10, 1).Photos ?? new SimplePhoto[0])
				Console.WriteLine("recent: {0} {1}", photo.ID, photo.Title);
		}

		/// <summary>
		/// Matches the files whose text contains what the user searches for.
		/// </summary>
		private sealed class TextPlugin : SearchingPluginBase
		{
			public override bool AnalyzeFile(ExaminedFile file, SearchParameters searchParameters, ProviderParameters providerParameters)
			{
				return File.ReadAllText(file.Path).Contains(searchParameters.Text);
			}
		}
	}
}
