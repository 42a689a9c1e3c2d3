using System;

namespace Twins.FlickrServices
{
	/// <summary>
	/// An error the API answered with.
	/// </summary>
	public class FlickrException : Exception
	{
		public FlickrException(ResponseError error)
			: base(error.Message)
		{
			Code = error.Code;
		}

		/// <summary>
		/// The API's error code.
		/// </summary>
		public int Code { get; private set; }
	}
}
