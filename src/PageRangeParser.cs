/*
 * Page ranges for split mode: ParseRanges turns a ranges text such as "1,3,5-10" (open end "7-"
 * allowed) into the list of 1-based block numbers within 1..count, in the order given and
 * without repeats; an empty text selects every block. NormalizeRanges gives the same selection back as
 * text for the engine request.
 */
using System.Collections.Generic;
using System.Globalization;

internal static class PageRangeParser
{
	internal static List<int> ParseRanges(string ranges, int count)
	{
		List<int> result = new List<int>();
		if (string.IsNullOrEmpty(ranges) || ranges.Trim().Length == 0)
		{
			for (int i = 1; i <= count; i++)
			{
				result.Add(i);
			}
			return result;
		}
		foreach (string part in ranges.Split(','))
		{
			string item = part.Trim();
			if (item.Length == 0)
			{
				continue;
			}
			int dash = item.IndexOf('-');
			int first, last;
			if (dash < 0)
			{
				if (!int.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out first))
				{
					continue;
				}
				last = first;
			}
			else
			{
				string from = item.Substring(0, dash).Trim();
				string to = item.Substring(dash + 1).Trim();
				if (!int.TryParse(from.Length == 0 ? "1" : from, NumberStyles.Integer, CultureInfo.InvariantCulture, out first) ||
					!int.TryParse(to.Length == 0 ? count.ToString(CultureInfo.InvariantCulture) : to, NumberStyles.Integer, CultureInfo.InvariantCulture, out last))
				{
					continue;
				}
			}
			for (int i = System.Math.Max(first, 1); i <= System.Math.Min(last, count); i++)
			{
				if (!result.Contains(i))
				{
					result.Add(i);
				}
			}
		}
		return result;
	}

	internal static string NormalizeRanges(string ranges, int count)
	{
		List<int> blocks = ParseRanges(ranges, count);
		string[] parts = new string[blocks.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = blocks[i].ToString(CultureInfo.InvariantCulture);
		}
		return string.Join(",", parts);
	}
}
