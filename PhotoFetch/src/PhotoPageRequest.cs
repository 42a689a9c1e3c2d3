/*
 * Bundles a photo handler with its caption, page number, page size and argument array, all set
 * once in the constructor and read back through getters.
 */
namespace PhotoFetch
{
	internal sealed class PhotoPageRequest
	{
		public PhotoPageRequest(Twins.Flickr.GetPhotosHandler handler, string caption, long page, long perPage, object[] parameters)
		{
			this.caption = caption;
			this.handler = handler;
			this.parameters = parameters;
			this.page = page;
			this.perPage = perPage;
		}

		/// <summary>
		/// Returns the array given to the constructor, not a copy, so a caller's changes show in
		/// later calls.
		/// </summary>
		public object[] GetParameters()
		{
			return this.parameters;
		}

		public Twins.Flickr.GetPhotosHandler GetHandler()
		{
			return this.handler;
		}

		public long GetPerPage()
		{
			return this.perPage;
		}

		public long GetPage()
		{
			return this.page;
		}

		public string GetCaption()
		{
			return this.caption;
		}

		private Twins.Flickr.GetPhotosHandler handler;

		private object[] parameters;

		private long page;

		private long perPage;

		private string caption;
	}
}
