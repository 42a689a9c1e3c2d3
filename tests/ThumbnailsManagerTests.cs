/*
 * Exercises the static ThumbnailsManager against blank PNG images written to a temporary folder
 * unique to each run. The tests check that a preview is a JPEG fitted inside the requested size
 * with its aspect kept, and that it is reused until the source changes or the preview file is
 * deleted. They also check that concurrent requests all succeed, that the saved index survives a
 * reload, and that clearing empties it. Because the manager and its events are static, handlers
 * are always removed after use, and counts other tests can raise are checked with >=.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Twins.Thumbnails;
using Xunit;

public class ThumbnailsManagerTests
{
	private static readonly string Root = Path.Combine(Path.GetTempPath(), "thumbs-" + Guid.NewGuid().ToString("N"));

	static ThumbnailsManagerTests()
	{
		// The thumbnails folder lies under local application data: keep it in a folder of the tests.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
		Directory.CreateDirectory(Root);
	}

	/// <summary>
	/// Only the dimensions matter, since each call writes an empty bitmap under a fresh name, so no
	/// two tests share a source image.
	/// </summary>
	private static string MakeImage(int width, int height)
	{
		string path = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".png");
		using (var bitmap = new Bitmap(width, height))
			bitmap.Save(path, ImageFormat.Png);
		return path;
	}

	private static Size PreviewSize(ThumbnailData data)
	{
		// Disposing the image releases the lock Image.FromFile holds on the preview, which the
		// remake test needs before it deletes that file.
		using (Image preview = Image.FromFile(data.ThumbnailPath))
		{
			Assert.Equal(ImageFormat.Jpeg.Guid, preview.RawFormat.Guid);
			return preview.Size;
		}
	}

	[Fact]
	public void MakesAFittedPreviewAndReusesIt()
	{
		string image = MakeImage(400, 200);
		int received = 0, processed = 0;
		ThumbnailsManager.StaticThumbnailDataEventHandler onReceived = e => received++;
		ThumbnailsManager.StaticThumbnailDataEventHandler onProcessed = e => processed++;
		ThumbnailsManager.ThumbnailReceived += onReceived;
		ThumbnailsManager.ThumbnailImageProcessed += onProcessed;
		try
		{
			// 400x200 fitted into 100x100 scales by the smaller ratio, min(0.25, 0.5) = 0.25,
			// giving 100x50.
			ThumbnailData data = ThumbnailsManager.GetThumbnail(image, new Size(100, 100));
			Assert.True(data.ProcessedNow);
			// The prefix shows the preview folder follows the XDG_DATA_HOME set in the static
			// constructor.
			Assert.StartsWith(Path.Combine(Root, "data", "Twins", "ThumbData") + Path.DirectorySeparatorChar, data.ThumbnailPath);
			Assert.Equal(new Size(100, 50), PreviewSize(data));

			// The second request reuses the file, so ThumbnailReceived fires twice but
			// ThumbnailImageProcessed fires only once.
			Assert.False(ThumbnailsManager.GetThumbnail(image, new Size(100, 100)).ProcessedNow);
			Assert.Equal(2, received);
			Assert.Equal(1, processed);
		}
		finally
		{
			ThumbnailsManager.ThumbnailReceived -= onReceived;
			ThumbnailsManager.ThumbnailImageProcessed -= onProcessed;
		}
	}

	[Fact]
	public void SeveralThreadsAskingForTheSameNewPreviewsAllGetThem()
	{
		// Ten new images ensure no preview exists yet, so the threads race to create the same
		// files.
		string[] images = Enumerable.Range(0, 10).Select(i => MakeImage(400, 300)).ToArray();
		// Every thread blocks on this event until Set, so all eight start asking at about the same
		// moment.
		var start = new ManualResetEvent(false);
		var errors = new ConcurrentBag<Exception>();
		Thread[] threads = Enumerable.Range(0, 8).Select(i => new Thread(() =>
		{
			start.WaitOne();
			foreach (string image in images)
			{
				// Failures are caught per image, because an exception on a worker thread would not
				// fail the test; they are checked after all joins.
				try
				{
					Assert.True(File.Exists(ThumbnailsManager.GetThumbnail(image, new Size(64, 64)).ThumbnailPath));
				}
				catch (Exception e)
				{
					errors.Add(e);
				}
			}
		})).ToArray();
		foreach (Thread thread in threads)
			thread.Start();
		start.Set();
		foreach (Thread thread in threads)
			thread.Join();

		Assert.Empty(errors);
	}

	[Fact]
	public void RemakesThePreviewWhenTheImageChangesOrThePreviewIsGone()
	{
		string image = MakeImage(300, 600);
		ThumbnailData data = ThumbnailsManager.GetThumbnail(image, new Size(60, 60));
		// 300x600 into 60x60 scales by 0.1, giving 30x60; after the rewrite, 600x300 gives 60x30.
		Assert.Equal(new Size(30, 60), PreviewSize(data));

		using (var bitmap = new Bitmap(600, 300))
			bitmap.Save(image, ImageFormat.Png);
		// Moving the write time a minute ahead makes the change visible even where the rewrite
		// keeps the earlier timestamp.
		File.SetLastWriteTimeUtc(image, DateTime.UtcNow.AddMinutes(1));
		data = ThumbnailsManager.GetThumbnail(image, new Size(60, 60));
		Assert.True(data.ProcessedNow);
		Assert.Equal(new Size(60, 30), PreviewSize(data));

		// With the preview file gone, the next request must make it again at the same path.
		File.Delete(data.ThumbnailPath);
		Assert.True(ThumbnailsManager.GetThumbnail(image, new Size(60, 60)).ProcessedNow);
		Assert.True(File.Exists(data.ThumbnailPath));
	}

	[Fact]
	public void TheIndexSurvivesASaveAndLoad()
	{
		string image = MakeImage(50, 50);
		ThumbnailsManager.GetThumbnail(image, new Size(20, 20), 0);
		ThumbnailsManager.SaveThumbnailsData();

		int loaded = -1;
		ThumbnailsManager.StaticProcessCountEventHandler onLoaded = e => loaded = e.Count;
		ThumbnailsManager.DataLoadCompleted += onLoaded;
		ThumbnailsManager.LoadThumbnailsData();
		ThumbnailsManager.DataLoadCompleted -= onLoaded;

		Assert.True(loaded >= 1);
		// After the reload, the indexed entry is reused rather than remade.
		Assert.False(ThumbnailsManager.GetThumbnail(image, new Size(20, 20), 0).ProcessedNow);
	}

	[Fact]
	public void ClearDeletesThePreviewsAndEmptiesTheSavedIndex()
	{
		ThumbnailData data = ThumbnailsManager.GetThumbnail(MakeImage(40, 40), new Size(20, 20));
		int cleared = -1, loaded = -1;
		ThumbnailsManager.StaticProcessCountEventHandler onCleared = e => cleared = e.Count;
		ThumbnailsManager.StaticProcessCountEventHandler onLoaded = e => loaded = e.Count;
		ThumbnailsManager.DataCleared += onCleared;
		ThumbnailsManager.DataLoadCompleted += onLoaded;
		ThumbnailsManager.ClearThumbnailsData();
		ThumbnailsManager.LoadThumbnailsData();
		ThumbnailsManager.DataCleared -= onCleared;
		ThumbnailsManager.DataLoadCompleted -= onLoaded;

		Assert.True(cleared >= 1);
		Assert.False(File.Exists(data.ThumbnailPath));
		// Clearing saves an empty index as well as deleting the files, so the reload reports zero
		// entries.
		Assert.Equal(0, loaded);
	}
}
