namespace Twins.Flickr
{
	/// <summary>
	/// Fetches one page of photos for the stored parameters, per-page count and page number.
	/// </summary>
	public delegate Twins.FlickrServices.PageOfSimplePhotos GetPhotosHandler(object[] parameters, long perPage, long page);
}
