/*
 * Packs the internal header or footer arguments (a text, a text array, a stream and a stream
 * array) into one list for the converter, in that order, leaving out whatever is not set.
 */
using System.Collections.Generic;
using System.IO;

internal static class StreamListBuilder
{
	internal static List<object> BuildList(string text, string[] texts, Stream stream, Stream[] streams)
	{
		List<object> list = new List<object>();
		if (text != null)
		{
			list.Add(text);
		}
		if (texts != null)
		{
			foreach (string item in texts)
			{
				if (item != null)
				{
					list.Add(item);
				}
			}
		}
		if (stream != null)
		{
			list.Add(stream);
		}
		if (streams != null)
		{
			foreach (Stream item in streams)
			{
				if (item != null)
				{
					list.Add(item);
				}
			}
		}
		return list;
	}
}
