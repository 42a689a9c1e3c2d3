/*
 * Pairs a title with a formatted display string, which ToString returns.
 */
namespace TitleFormatting
{
	internal sealed class FormattedTitle
	{
		public string Title;

		public string Display;

		public FormattedTitle(string title, string titleWithExts)
		{
			Title = title;
			// The format string is Base64-decoded on each construction.
			Display = string.Format(TextCodec.FromBase64Unicode("ewAwAH0AewAxAH0A"), title, titleWithExts);
		}

		public override string ToString()
		{
			return Display;
		}
	}
}
