/*
 * Keeps int-keyed tables of names and int-array lists, plus two int sets, for each instance; the
 * static name list is shared by every instance. Built from a font's character map and glyph
 * substitution tables, it gives the text a glyph stands for: the character the map assigns to it,
 * or, for a glyph that only a substitution produces (a ligature, an alternate form), the text of
 * the glyphs it replaces.
 */
using System.Collections.Generic;

internal sealed class GlyphTextMap
{
	private readonly Dictionary<int, string> names = new Dictionary<int, string>();

	private readonly Dictionary<int, List<int[]>> ranges = new Dictionary<int, List<int[]>>();

	private readonly HashSet<int> flagged = new HashSet<int>();

	private static readonly List<string> sharedNames = new List<string>();

	private readonly HashSet<int> reserved = new HashSet<int>();

	public GlyphTextMap()
	{
	}

	/// <summary>
	/// Builds the table from the character map (at first) and the substitution table (at second);
	/// null when neither gives a glyph any text.
	/// </summary>
	internal static GlyphTextMap tao(byte[] data, int firstOffset, int firstLength, int secondOffset, int secondLength)
	{
		GlyphTextMap table = new GlyphTextMap();
		try
		{
			Dictionary<int, int> glyphs = new Dictionary<int, int>();
			FontMetrics.ReadCmap(data, firstOffset, glyphs);
			foreach (KeyValuePair<int, int> pair in glyphs)
			{
				// A glyph reached from several characters keeps the lowest one.
				string text;
				string candidate = char.ConvertFromUtf32(pair.Key);
				if (!table.names.TryGetValue(pair.Value, out text) || char.ConvertToUtf32(text, 0) > pair.Key)
					table.names[pair.Value] = candidate;
			}
			if (secondLength >= 10)
				table.ReadSubstitutions(data, secondOffset);
		}
		catch (System.IndexOutOfRangeException)
		{
		}
		catch (System.ArgumentOutOfRangeException)
		{
		}
		return table.names.Count == 0 && table.ranges.Count == 0 ? null : table;
	}

	/// <summary>
	/// The text of a glyph, or null when neither the map nor a substitution explains it.
	/// </summary>
	internal string tao(int glyph)
	{
		lock (names)
		{
			return Resolve(glyph);
		}
	}

	/// <summary>
	/// A glyph produced by substitution reads as the text of its source glyphs; flagged holds the
	/// glyphs being resolved, so a cycle of substitutions ends, and reserved the ones found to have
	/// no text.
	/// </summary>
	private string Resolve(int glyph)
	{
		string text;
		if (names.TryGetValue(glyph, out text))
			return text;
		List<int[]> sources;
		if (reserved.Contains(glyph) || flagged.Contains(glyph) || !ranges.TryGetValue(glyph, out sources))
			return null;
		flagged.Add(glyph);
		foreach (int[] source in sources)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			foreach (int part in source)
			{
				string partText = Resolve(part);
				if (partText == null)
				{
					builder = null;
					break;
				}
				builder.Append(partText);
			}
			if (builder != null)
			{
				text = builder.ToString();
				break;
			}
		}
		flagged.Remove(glyph);
		if (text == null)
			reserved.Add(glyph);
		else
			names[glyph] = text;
		return text;
	}

	/// <summary>
	/// Reads single substitutions (lookup type 1) and ligatures (type 4), also behind extension
	/// lookups (type 7), recording for each produced glyph the glyphs it comes from.
	/// </summary>
	private void ReadSubstitutions(byte[] data, int table)
	{
		int lookupList = table + U16(data, table + 8);
		int lookupCount = U16(data, lookupList);
		for (int l = 0; l < lookupCount; l++)
		{
			int lookup = lookupList + U16(data, lookupList + 2 + l * 2);
			int type = U16(data, lookup), count = U16(data, lookup + 4);
			for (int i = 0; i < count; i++)
			{
				int sub = lookup + U16(data, lookup + 6 + i * 2), subType = type;
				if (type == 7)
				{
					subType = U16(data, sub + 2);
					sub += U16(data, sub + 4) << 16 | U16(data, sub + 6);
				}
				int[] covered = ReadCoverage(data, sub + U16(data, sub + 2));
				int format = U16(data, sub);
				if (subType == 1)
				{
					for (int c = 0; c < covered.Length; c++)
					{
						int produced = format == 1 ? (covered[c] + (short)U16(data, sub + 4)) & 0xFFFF : U16(data, sub + 6 + c * 2);
						Add(produced, new int[] { covered[c] });
					}
				}
				else if (subType == 4)
				{
					for (int c = 0; c < covered.Length && c < U16(data, sub + 4); c++)
					{
						int set = sub + U16(data, sub + 6 + c * 2);
						for (int g = 0; g < U16(data, set); g++)
						{
							int ligature = set + U16(data, set + 2 + g * 2);
							int[] parts = new int[U16(data, ligature + 2)];
							parts[0] = covered[c];
							for (int p = 1; p < parts.Length; p++)
								parts[p] = U16(data, ligature + 2 + p * 2);
							Add(U16(data, ligature), parts);
						}
					}
				}
			}
		}
	}

	private void Add(int glyph, int[] source)
	{
		List<int[]> sources;
		if (!ranges.TryGetValue(glyph, out sources))
			ranges[glyph] = sources = new List<int[]>();
		sources.Add(source);
	}

	/// <summary>
	/// The glyphs of a coverage table, in coverage index order.
	/// </summary>
	private static int[] ReadCoverage(byte[] data, int coverage)
	{
		List<int> glyphs = new List<int>();
		int count = U16(data, coverage + 2);
		for (int i = 0; i < count; i++)
		{
			if (U16(data, coverage) == 1)
				glyphs.Add(U16(data, coverage + 4 + i * 2));
			else
				for (int g = U16(data, coverage + 4 + i * 6); g <= U16(data, coverage + 6 + i * 6); g++)
					glyphs.Add(g);
		}
		return glyphs.ToArray();
	}

	private static int U16(byte[] data, int offset)
	{
		return data[offset] << 8 | data[offset + 1];
	}
}
