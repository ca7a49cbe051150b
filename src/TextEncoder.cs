/*
 * Decodes the engine's text files (the statistics JSON): UTF-8, with or without a byte order mark.
 */
internal static class TextEncoder
{
	internal static string DecodeUtf8(byte[] data)
	{
		int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
		return System.Text.Encoding.UTF8.GetString(data, start, data.Length - start);
	}
}
