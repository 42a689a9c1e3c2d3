using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FlickrStub;
using Twins.FlickrServices;
using Xunit;

/// <summary>
/// FlickrConnector against the running stand-in server, on a photos file of the tests.
/// </summary>
public class FlickrConnectorTests : IDisposable
{
	private const string Key = "test-key";
	private const string Secret = "test-secret";

	// Photo 1 is public with tags and a location, 2 family-only, untagged and in no set, 3 public
	// and untagged, 4 completely private and untagged.
	private const string Photos = @"<photos>
  <photo id='1' owner='9@N01' title='Harbour' uploaded='2024-03-01 08:00:00' taken='2024-02-28 06:30:00'
    lastupdate='2024-03-02 09:00:00' ispublic='1' isfriend='0' isfamily='0' tags='harbour dawn' sets='coast'
    latitude='59.9' width='4000' height='3000' permcomment='3' permaddmeta='2' />
  <photo id='2' owner='9@N01' title='Birthday' uploaded='2024-04-10 18:20:00' taken='2024-04-09 15:00:00'
    lastupdate='2024-04-10 18:20:00' ispublic='0' isfriend='0' isfamily='1' tags='' sets=''
    latitude='' width='1200' height='1600' permcomment='0' permaddmeta='0' />
  <photo id='3' owner='9@N01' title='Ridge' uploaded='2024-12-24 10:00:00' taken='2023-12-20 12:45:00'
    lastupdate='2024-12-24 10:00:00' ispublic='1' isfriend='0' isfamily='0' tags='' sets='hills'
    latitude='61.1' width='80' height='45' permcomment='1' permaddmeta='1' />
  <photo id='4' owner='9@N01' title='Notes' uploaded='2025-01-05 10:00:00' taken='2025-01-05 09:00:00'
    lastupdate='2025-01-05 10:00:00' ispublic='0' isfriend='0' isfamily='0' tags='' sets=''
    latitude='' width='640' height='480' permcomment='0' permaddmeta='0' />
</photos>";

	private readonly string photosFile = Path.GetTempFileName();
	private readonly string endpoint;
	private readonly FlickrStubServer server;

	public FlickrConnectorTests()
	{
		File.WriteAllText(photosFile, Photos);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		// Port 0 lets the system pick a free port, which the probe then releases for the server to
		// bind.
		int port = ((IPEndPoint) probe.LocalEndpoint).Port;
		probe.Stop();
		server = new FlickrStubServer(port, Key, Secret, photosFile);
		server.Start();
		endpoint = "http://127.0.0.1:" + port + "/services/rest/";
	}

	public void Dispose()
	{
		server.Dispose();
		File.Delete(photosFile);
	}

	private FlickrConnector Connect(string secret = Secret, double cacheSeconds = 600)
	{
		return new FlickrConnector(endpoint, Key, secret, "9@N01", TimeSpan.FromSeconds(cacheSeconds));
	}

	private static string[] Ids(PageOfSimplePhotos page)
	{
		// A page with no photo element leaves Photos null, which reads here as no ids.
		return (page.Photos ?? new SimplePhoto[0]).Select(p => p.ID).ToArray();
	}

	[Fact]
	public void GetInfoGivesThePhotoAndIsAnsweredFromTheCache()
	{
		FlickrConnector flickr = Connect();
		FullPhotoDetails photo = flickr.Photos_GetInfo("1");
		Assert.Equal("Harbour", photo.Title);
		Assert.Equal("9@N01", photo.Owner.NSID);
		Assert.Equal(new DateTime(2024, 3, 2, 9, 0, 0), photo.Dates.LastUpdate);
		Assert.Equal("2024-02-28 06:30:00", photo.Dates.Taken);
		Assert.Equal(new[] { "harbour", "dawn" }, photo.Tags.Select(t => t.Text).ToArray());

		// The file now says Renamed, but the same connector still answers from its cache, while a
		// new connector with an empty cache asks the server.
		File.WriteAllText(photosFile, Photos.Replace("'Harbour'", "'Renamed'"));
		Assert.Equal("Harbour", flickr.Photos_GetInfo("1").Title);
		Assert.Equal("Renamed", Connect().Photos_GetInfo("1").Title);
	}

	[Fact]
	public void PhotoListsAreSelectedByTheirMethod()
	{
		FlickrConnector flickr = Connect();
		// The stub's default order is newest posted first: public photos 3 (posted 2024-12-24)
		// then 1 (2024-03-01); untagged 4, 3, 2; not in a set 4, 2.
		Assert.Equal(new[] { "3", "1" }, Ids(flickr.Photos_GetRecent(null, 0, 0)));
		Assert.Equal(new[] { "4", "3", "2" }, Ids(flickr.Photos_GetUntagged()));
		Assert.Equal(new[] { "4", "2" }, Ids(flickr.Photos_GetNotInSet()));
		Assert.Equal(new[] { "1", "3" }, Ids(flickr.Photos_GetWithGeoData()));
	}

	[Fact]
	public void ListsFollowTheDateBoundsPrivacyFilterSortAndPaging()
	{
		FlickrConnector flickr = Connect();
		// Posted between 2024-04-01 and 2024-12-31 keeps untagged photos 2 and 3 and drops photo
		// 4, posted 2025-01-05.
		Assert.Equal(new[] { "3", "2" }, Ids(flickr.Photos_GetUntagged(new DateTime(2024, 4, 1), new DateTime(2024, 12, 31),
			DateTime.MinValue, DateTime.MinValue, PrivacyFilters.None, null)));
		// Taken within 2024 keeps only untagged photo 2 (2024-04-09): photo 3 was taken in 2023
		// and photo 4 in 2025.
		Assert.Equal(new[] { "2" }, Ids(flickr.Photos_GetUntagged(DateTime.MinValue, DateTime.MinValue,
			new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), PrivacyFilters.None, null)));
		Assert.Equal(new[] { "2" }, Ids(flickr.Photos_GetNotInSet(DateTime.MinValue, DateTime.MinValue,
			DateTime.MinValue, DateTime.MinValue, PrivacyFilters.PrivateVisibleToFamily, null)));
		Assert.Equal(new[] { "3", "1" }, Ids(flickr.Photos_GetWithGeoData(DateTime.MinValue, DateTime.MinValue,
			DateTime.MinValue, DateTime.MinValue, SortingOrder.DatePostedDescending, PrivacyFilters.PublicPhotos, null, 100, 1)));

		// Three untagged photos sorted 4, 3, 2 at two per page: page 2 skips two and holds photo
		// 2, and pages is (3 + 2 - 1) / 2 = 2.
		PageOfSimplePhotos page = flickr.Photos_GetUntagged(2, 2);
		Assert.Equal(new[] { "2" }, Ids(page));
		Assert.Equal(2, page.Page);
		Assert.Equal(2, page.Pages);
		Assert.Equal(3, page.Total);
	}

	[Fact]
	public void GetPermsAndGetSizes()
	{
		FlickrConnector flickr = Connect();
		Permissions perms = flickr.Photos_GetPerms("2");
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, new[] { perms.IsPublic, perms.IsFriend, perms.IsFamily, perms.PermComment, perms.PermAddMeta });

		PhotoSizes sizes = flickr.Photos_GetSizes("2");
		// Photo 2 is 1200x1600, so each size scales by its limit over the longest side, 1600:
		// Thumbnail is 1200 * 100 / 1600 = 75 by 100, up to Large at 768x1024.
		Assert.Equal(new[] { "Square 75x75", "Thumbnail 75x100", "Small 180x240", "Medium 375x500", "Large 768x1024", "Original 1200x1600" },
			sizes.Sizes.Select(s => s.Label + " " + s.Width + "x" + s.Height).ToArray());
		// Photo 3's longest side, 80, is below every scaled limit, leaving only Square and
		// Original.
		Assert.Equal(new[] { "Square", "Original" }, flickr.Photos_GetSizes("3").Sizes.Select(s => s.Label).ToArray());
	}

	[Fact]
	public void ErrorsBecomeExceptions()
	{
		// The stub would answer an empty id with its code 1 error, so this ArgumentException comes
		// from the connector's own check.
		Assert.Throws<ArgumentException>(() => Connect().Photos_GetInfo(""));
		Assert.Equal(1, Assert.Throws<FlickrException>(() => Connect().Photos_GetPerms("99")).Code);
		// The stub signs with its own secret, so a request signed with another secret fails with
		// 96, and that message is passed on.
		FlickrException wrongSecret = Assert.Throws<FlickrException>(() => Connect("other-secret").Photos_GetSizes("1"));
		Assert.Equal(96, wrongSecret.Code);
		Assert.Equal("Invalid signature", wrongSecret.Message);
	}

	[Fact]
	public void AnUpdateSeenByGetInfoDropsTheCachedLists()
	{
		// With a 3-second cache, getInfo of photo 2 is cached at about 0 s and the list at 1.5 s.
		// After the rewrite the list still comes from the cache. At about 3.2 s the getInfo entry
		// has expired and is fetched anew with a later lastupdate. The list, cached until about
		// 4.5 s, shows Party only if that update dropped it.
		FlickrConnector flickr = Connect(cacheSeconds: 3);
		flickr.Photos_GetInfo("2");
		Thread.Sleep(1500);
		// The not-in-set list is photos 4 and 2, newest first, so Last is photo 2.
		Assert.Equal("Birthday", flickr.Photos_GetNotInSet().Photos.Last().Title);

		string now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
		File.WriteAllText(photosFile, Photos.Replace("'Birthday'", "'Party'").Replace("lastupdate='2024-04-10 18:20:00'", "lastupdate='" + now + "'"));
		Assert.Equal("Birthday", flickr.Photos_GetNotInSet().Photos.Last().Title);

		Thread.Sleep(1700);
		Assert.Equal("Party", flickr.Photos_GetInfo("2").Title);
		Assert.Equal("Party", flickr.Photos_GetNotInSet().Photos.Last().Title);
	}
}
