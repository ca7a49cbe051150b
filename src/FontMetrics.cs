/*
 * The metrics of one TrueType or OpenType font, read from the font file's bytes: the names (family,
 * style and PostScript name), units per em, ascent, descent, cap height, italic angle, bounding
 * box, weight and style bits, the character-to-glyph map (cmap formats 4 and 12) and the glyph
 * advance widths (hmtx). A collection file (ttcf) holds several fonts; Offset says which one.
 * The file bytes are kept, so an embedding font can write them out as its font program.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class FontMetrics
{
	/// <summary>
	/// The PostScript name (name ID 6), used as the font's base name.
	/// </summary>
	internal string PostScriptName;

	internal string FamilyName;

	internal string StyleName;

	internal byte[] Data;

	internal uint Offset;

	internal int UnitsPerEm = 1000;

	internal int Ascent;

	internal int Descent;

	internal int CapHeight;

	internal float ItalicAngle;

	internal int[] BoundingBox = new int[4];

	internal int Weight = 400;

	internal bool IsBold;

	internal bool IsItalic;

	internal bool IsFixedPitch;

	private ushort[] advances = new ushort[0];

	private readonly Dictionary<int, int> glyphs = new Dictionary<int, int>();

	private FontMetrics()
	{
	}

	/// <summary>
	/// Yields the start of each font in the file: one offset per font of a collection, else 0.
	/// </summary>
	internal static IEnumerable<uint> GetFontOffsets(byte[] data)
	{
		if (data.Length >= 12 && data[0] == 't' && data[1] == 't' && data[2] == 'c' && data[3] == 'f')
		{
			int count = (int)U32(data, 8);
			for (int i = 0; i < count && 16 + i * 4 <= data.Length; i++)
				yield return U32(data, 12 + i * 4);
		}
		else if (data.Length >= 12)
		{
			yield return 0;
		}
	}

	/// <summary>
	/// Reads the font at offset; null when the bytes are not a font with head, hhea, hmtx and cmap
	/// tables. Without glyphs only the names, metrics and style are read, which is all an index of
	/// installed fonts needs.
	/// </summary>
	internal static FontMetrics Read(byte[] data, uint offset, bool withGlyphs = true)
	{
		try
		{
			FontMetrics m = new FontMetrics { Data = data, Offset = offset };
			int head = m.FindTable("head"), hhea = m.FindTable("hhea"), hmtx = m.FindTable("hmtx"), cmap = m.FindTable("cmap");
			if (head < 0 || hhea < 0 || hmtx < 0 || cmap < 0)
				return null;
			m.UnitsPerEm = U16(data, head + 18);
			for (int i = 0; i < 4; i++)
				m.BoundingBox[i] = S16(data, head + 36 + i * 2);
			int macStyle = U16(data, head + 44);
			m.IsBold = (macStyle & 1) != 0;
			m.IsItalic = (macStyle & 2) != 0;
			m.Ascent = S16(data, hhea + 4);
			m.Descent = S16(data, hhea + 6);
			if (withGlyphs)
			{
				int metricCount = U16(data, hhea + 34);
				m.advances = new ushort[metricCount];
				for (int i = 0; i < metricCount; i++)
					m.advances[i] = (ushort)U16(data, hmtx + i * 4);
				ReadCmap(data, cmap, m.glyphs);
			}
			int os2 = m.FindTable("OS/2");
			if (os2 >= 0)
			{
				m.Weight = U16(data, os2 + 4);
				int selection = U16(data, os2 + 62);
				m.IsBold |= (selection & 0x20) != 0;
				m.IsItalic |= (selection & 0x01) != 0;
				m.Ascent = S16(data, os2 + 68);
				m.Descent = S16(data, os2 + 70);
				if (U16(data, os2) >= 2)
					m.CapHeight = S16(data, os2 + 88);
			}
			if (m.CapHeight == 0)
				m.CapHeight = m.Ascent;
			int post = m.FindTable("post");
			if (post >= 0)
			{
				m.ItalicAngle = (int)U32(data, post + 4) / 65536f;
				m.IsFixedPitch = U32(data, post + 12) != 0;
			}
			m.ReadNames();
			if (string.IsNullOrEmpty(m.FamilyName))
				return null;
			if (string.IsNullOrEmpty(m.PostScriptName))
				m.PostScriptName = m.FamilyName.Replace(" ", "");
			return m;
		}
		catch (IndexOutOfRangeException)
		{
			return null;
		}
	}

	/// <summary>
	/// The glyph for a Unicode code point; 0 (the missing glyph) when the font has none.
	/// </summary>
	internal int GetGlyph(int codePoint)
	{
		int glyph;
		return glyphs.TryGetValue(codePoint, out glyph) ? glyph : 0;
	}

	/// <summary>
	/// Advance width of a character in thousandths of the em, as PDF /Widths and text sizes use.
	/// </summary>
	internal float GetWidth(int codePoint)
	{
		if (advances.Length == 0)
			return 0;
		int glyph = GetGlyph(codePoint);
		int advance = advances[Math.Min(glyph, advances.Length - 1)];
		return advance * 1000f / UnitsPerEm;
	}

	/// <summary>
	/// The bytes of this one font as a file of its own: the file itself, or for a font inside a
	/// collection a new file with its table directory and tables, each table 4-byte aligned.
	/// </summary>
	internal byte[] GetFontFile()
	{
		if (Offset == 0 && !(Data[0] == 't' && Data[1] == 't' && Data[2] == 'c' && Data[3] == 'f'))
			return Data;
		int count = U16(Data, (int)Offset + 4), header = 12 + count * 16, size = header;
		for (int i = 0; i < count; i++)
			size += (int)(U32(Data, (int)Offset + 12 + i * 16 + 12) + 3 & ~3u);
		byte[] file = new byte[size];
		Array.Copy(Data, Offset, file, 0, header);
		int position = header;
		for (int i = 0; i < count; i++)
		{
			int record = 12 + i * 16, length = (int)U32(file, record + 12);
			Array.Copy(Data, U32(file, record + 8), file, position, length);
			file[record + 8] = (byte)(position >> 24);
			file[record + 9] = (byte)(position >> 16);
			file[record + 10] = (byte)(position >> 8);
			file[record + 11] = (byte)position;
			position += length + 3 & ~3;
		}
		return file;
	}

	/// <summary>
	/// Converts a value in font units to thousandths of the em.
	/// </summary>
	internal int ToThousandths(int value)
	{
		return (int)Math.Round(value * 1000.0 / UnitsPerEm);
	}

	private int FindTable(string tag)
	{
		int count = U16(Data, (int)Offset + 4);
		for (int i = 0; i < count; i++)
		{
			int record = (int)Offset + 12 + i * 16;
			if (Data[record] == tag[0] && Data[record + 1] == tag[1] && Data[record + 2] == tag[2] && Data[record + 3] == tag[3])
				return (int)U32(Data, record + 8);
		}
		return -1;
	}

	/// <summary>
	/// Fills a code point to glyph map from the best Unicode subtable: format 12 (full range) before
	/// format 4 (basic plane); a symbol subtable (3,0) maps its codes as they are and also from
	/// 0xF000 down to the single-byte range.
	/// </summary>
	internal static void ReadCmap(byte[] data, int cmap, Dictionary<int, int> glyphs)
	{
		int count = U16(data, cmap + 2), best = -1, bestRank = 0;
		for (int i = 0; i < count; i++)
		{
			int platform = U16(data, cmap + 4 + i * 8), encoding = U16(data, cmap + 6 + i * 8);
			int sub = cmap + (int)U32(data, cmap + 8 + i * 8);
			int format = U16(data, sub);
			int rank = format == 12 && (platform == 0 || platform == 3 && encoding == 10) ? 4
				: format == 4 && (platform == 0 || platform == 3 && encoding == 1) ? 3
				: format == 4 && platform == 3 && encoding == 0 ? 2 : 0;
			if (rank > bestRank)
			{
				bestRank = rank;
				best = sub;
			}
		}
		if (best < 0)
			return;
		if (U16(data, best) == 12)
		{
			int groups = (int)U32(data, best + 12);
			for (int g = 0; g < groups; g++)
			{
				int p = best + 16 + g * 12;
				uint start = U32(data, p), end = U32(data, p + 4), glyph = U32(data, p + 8);
				for (uint c = start; c <= end && c <= 0x10FFFF; c++)
					glyphs[(int)c] = (int)(glyph + c - start);
			}
			return;
		}
		int segments = U16(data, best + 6) / 2;
		int ends = best + 14, starts = ends + segments * 2 + 2, deltas = starts + segments * 2, ranges = deltas + segments * 2;
		for (int s = 0; s < segments; s++)
		{
			int end = U16(data, ends + s * 2), start = U16(data, starts + s * 2);
			int delta = S16(data, deltas + s * 2), range = U16(data, ranges + s * 2);
			for (int c = start; c <= end && c != 0xFFFF; c++)
			{
				int glyph;
				if (range == 0)
					glyph = (c + delta) & 0xFFFF;
				else
				{
					glyph = U16(data, ranges + s * 2 + range + (c - start) * 2);
					if (glyph != 0)
						glyph = (glyph + delta) & 0xFFFF;
				}
				if (glyph != 0)
				{
					glyphs[c] = glyph;
					if (bestRank == 2 && c >= 0xF000 && c <= 0xF0FF && !glyphs.ContainsKey(c - 0xF000))
						glyphs[c - 0xF000] = glyph;
				}
			}
		}
	}

	/// <summary>
	/// Reads the family (ID 1, which tells condensed and light cuts apart, else 16), style (ID 2,
	/// else 17) and PostScript (ID 6) names, preferring Windows Unicode records, then Mac Roman ones.
	/// </summary>
	private void ReadNames()
	{
		int name = FindTable("name");
		if (name < 0)
			return;
		int count = U16(Data, name + 2), storage = name + U16(Data, name + 4);
		string[] found = new string[18];
		for (int pass = 0; pass < 2; pass++)
		{
			for (int i = 0; i < count; i++)
			{
				int r = name + 6 + i * 12;
				int platform = U16(Data, r), language = U16(Data, r + 4), id = U16(Data, r + 6);
				int length = U16(Data, r + 8), start = storage + U16(Data, r + 10);
				if (id >= found.Length || found[id] != null)
					continue;
				if (pass == 0 && (platform == 3 || platform == 0) && (language == 0x409 || platform == 0))
					found[id] = Encoding.BigEndianUnicode.GetString(Data, start, length);
				else if (pass == 1 && platform == 1 && language == 0)
					found[id] = Encoding.ASCII.GetString(Data, start, length);
			}
		}
		FamilyName = found[1] ?? found[16];
		StyleName = found[2] ?? found[17];
		PostScriptName = found[6];
	}

	private static int U16(byte[] d, int p)
	{
		return d[p] << 8 | d[p + 1];
	}

	private static int S16(byte[] d, int p)
	{
		return (short)(d[p] << 8 | d[p + 1]);
	}

	private static uint U32(byte[] d, int p)
	{
		return (uint)(d[p] << 24 | d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3]);
	}
}
