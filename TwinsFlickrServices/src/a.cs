// Stand-in for the code's own hidden-string decoder, which is not part of this library: j hands
// its text back as it is, so the methods that read their names through it send names that a
// server can't read.
internal static class a
{
	internal static string j(string text)
	{
		return text;
	}
}
