using System;
using System.Globalization;

namespace Twins.FlickrServices.Utilities
{
	/// <summary>
	/// Date forms of the API.
	/// </summary>
	public static class DateUtilities
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Unix time in seconds, as the API takes upload dates.
		/// </summary>
		public static string ConvertDateToGMT(DateTime date)
		{
			return ((long) (date.ToUniversalTime() - Epoch).TotalSeconds).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The UTC time of a Unix time in seconds, as the API gives posted and update dates.
		/// </summary>
		public static DateTime ConvertGMTToDate(long seconds)
		{
			return Epoch.AddSeconds(seconds);
		}

		/// <summary>
		/// "yyyy-MM-dd HH:mm:ss", as the API takes taken dates.
		/// </summary>
		public static string ConvertDateToMySQL(DateTime date)
		{
			return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
