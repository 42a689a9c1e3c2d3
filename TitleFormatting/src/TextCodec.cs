/// <summary>
/// Decodes strings, either from Base64 into UTF-16 text or by complementing each character's low
/// byte; the remaining members are empty or constant stubs.
/// </summary>
internal class TextCodec
{
	internal static void SetEnabled(bool e)
	{
	}

	internal static string ComplementChars(string e)
	{
		string text = "";
		for (int i = 0; i < e.Length; i++)
		{
			// The byte cast drops high bits: 'A' (65) becomes char 190.
			text = string.Concat(text, (char)(255 - (byte)e[i]));
		}
		return text;
	}

	internal static string FromBase64Unicode(string e)
	{
		byte[] bytes = System.Convert.FromBase64String(e);
		return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
	}

	internal static int GetZero()
	{
		return 0;
	}

	internal static object GetNothing()
	{
		return null;
	}

	internal static void Reset()
	{
	}
}
