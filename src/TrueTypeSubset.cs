/*
 * Subsets a TrueType font for embedding: the font file keeps only the outlines of the glyphs the
 * text shows (with the glyphs composite ones are built from, and the missing glyph 0) and keeps
 * every glyph at its id, so the text can name glyphs by their ids in the whole font. Only the
 * tables a PDF viewer needs to draw the glyphs are kept (head, hhea, hmtx, maxp, loca, glyf, cvt,
 * fpgm, prep, OS/2); loca is written in the long format. A font without glyf and loca tables
 * (CFF outlines) is given back whole.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal static class TrueTypeSubset
{
	private static readonly string[] kept = { "OS/2", "cvt ", "fpgm", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "prep" };

	/// <summary>
	/// The font file with the outlines of <paramref name="glyphs"/> only.
	/// </summary>
	internal static byte[] Create(byte[] font, IEnumerable<int> glyphs)
	{
		Dictionary<string, int[]> tables = new Dictionary<string, int[]>();
		int count = U16(font, 4);
		for (int i = 0; i < count; i++)
		{
			int record = 12 + i * 16;
			tables[System.Text.Encoding.ASCII.GetString(font, record, 4)] = new int[] { (int)U32(font, record + 8), (int)U32(font, record + 12) };
		}
		if (!tables.ContainsKey("glyf") || !tables.ContainsKey("loca") || !tables.ContainsKey("head") || !tables.ContainsKey("maxp"))
		{
			return font;
		}
		int glyphCount = U16(font, tables["maxp"][0] + 4);
		bool longLoca = U16(font, tables["head"][0] + 50) == 1;
		int loca = tables["loca"][0], glyf = tables["glyf"][0];
		Func<int, int> start = g => longLoca ? (int)U32(font, loca + g * 4) : U16(font, loca + g * 2) * 2;

		// The glyphs shown, glyph 0, and the components of composite glyphs.
		HashSet<int> used = new HashSet<int>();
		Stack<int> pending = new Stack<int>(glyphs);
		pending.Push(0);
		while (pending.Count > 0)
		{
			int glyph = pending.Pop();
			if (glyph < 0 || glyph >= glyphCount || !used.Add(glyph) || start(glyph + 1) <= start(glyph))
			{
				continue;
			}
			int at = glyf + start(glyph);
			if ((short)U16(font, at) >= 0)
			{
				continue;
			}
			int flags;
			at += 10;
			do
			{
				flags = U16(font, at);
				pending.Push(U16(font, at + 2));
				at += 4 + ((flags & 1) != 0 ? 4 : 2) + ((flags & 8) != 0 ? 2 : (flags & 0x40) != 0 ? 4 : (flags & 0x80) != 0 ? 8 : 0);
			}
			while ((flags & 0x20) != 0);
		}

		MemoryStream outlines = new MemoryStream();
		byte[] offsets = new byte[(glyphCount + 1) * 4];
		for (int g = 0; g < glyphCount; g++)
		{
			if (used.Contains(g) && start(g + 1) > start(g))
			{
				outlines.Write(font, glyf + start(g), start(g + 1) - start(g));
				while (outlines.Length % 4 != 0)
				{
					outlines.WriteByte(0);
				}
			}
			Put32(offsets, (g + 1) * 4, (uint)outlines.Length);
		}
		byte[] head = Slice(font, tables["head"]);
		Put32(head, 8, 0);
		head[50] = 0;
		head[51] = 1;

		List<string> tags = new List<string>();
		List<byte[]> data = new List<byte[]>();
		foreach (string tag in kept)
		{
			if (tables.ContainsKey(tag))
			{
				tags.Add(tag);
				data.Add(tag == "glyf" ? outlines.ToArray() : tag == "loca" ? offsets : tag == "head" ? head : Slice(font, tables[tag]));
			}
		}
		int power = 1, log = 0;
		while (power * 2 <= tags.Count)
		{
			power *= 2;
			log++;
		}
		MemoryStream file = new MemoryStream();
		byte[] header = new byte[12 + tags.Count * 16];
		Put32(header, 0, 0x00010000);
		Put16(header, 4, tags.Count);
		Put16(header, 6, power * 16);
		Put16(header, 8, log);
		Put16(header, 10, tags.Count * 16 - power * 16);
		int position = header.Length;
		for (int i = 0; i < tags.Count; i++)
		{
			int record = 12 + i * 16;
			System.Text.Encoding.ASCII.GetBytes(tags[i], 0, 4, header, record);
			Put32(header, record + 4, Checksum(data[i]));
			Put32(header, record + 8, (uint)position);
			Put32(header, record + 12, (uint)data[i].Length);
			position += data[i].Length + 3 & ~3;
		}
		file.Write(header, 0, header.Length);
		foreach (byte[] table in data)
		{
			file.Write(table, 0, table.Length);
			file.Write(new byte[3], 0, (4 - table.Length % 4) % 4);
		}
		return file.ToArray();
	}

	private static byte[] Slice(byte[] font, int[] table)
	{
		byte[] copy = new byte[table[1]];
		Array.Copy(font, table[0], copy, 0, table[1]);
		return copy;
	}

	private static uint Checksum(byte[] table)
	{
		uint sum = 0;
		for (int i = 0; i < table.Length; i += 4)
		{
			sum += (uint)(table[i] << 24 | (i + 1 < table.Length ? table[i + 1] << 16 : 0) | (i + 2 < table.Length ? table[i + 2] << 8 : 0) | (i + 3 < table.Length ? table[i + 3] : 0));
		}
		return sum;
	}

	private static int U16(byte[] data, int at)
	{
		return data[at] << 8 | data[at + 1];
	}

	private static uint U32(byte[] data, int at)
	{
		return (uint)(data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]);
	}

	private static void Put16(byte[] data, int at, int value)
	{
		data[at] = (byte)(value >> 8);
		data[at + 1] = (byte)value;
	}

	private static void Put32(byte[] data, int at, uint value)
	{
		data[at] = (byte)(value >> 24);
		data[at + 1] = (byte)(value >> 16);
		data[at + 2] = (byte)(value >> 8);
		data[at + 3] = (byte)value;
	}
}
