/*
 * Action whose block, index and values go to the base constructor. The int-to-int-array dictionary
 * is created before the setup call runs.
 */
using System.Collections.Generic;

internal sealed class CachedMapping : ActionBase
{
	private IDictionary<int, int[]> entries;

	/// <summary>
	/// <b>Initializes a new instance of the CachedMapping class.</b>
	/// </summary>
	internal CachedMapping(LayoutBlockBase block, int index, int[] values)
	: base(block, index, values)
	{
		entries = new Dictionary<int, int[]>();
		ReadSubtables();
	}

	/// <summary>
	/// Reads a single substitution subtable: format 1 adds a delta to each covered glyph, format 2
	/// lists one substitute per covered glyph. The first subtable that covers a glyph wins.
	/// </summary>
	protected override void ReadSubtable(int offset)
	{
		BinaryTableReader reader = Reader;
		reader.Seek(offset);
		int format = reader.ReadUInt16();
		int coverage = reader.ReadUInt16();
		int delta = format == 1 ? (short)reader.ReadUInt16() : 0;
		int[] substitutes = format == 2 ? Block.ReadUInt16Array(reader.ReadUInt16()) : null;
		int[] glyphs = ReadCoverage(offset + coverage);
		for (int i = 0; i < glyphs.Length; i++)
		{
			if (!entries.ContainsKey(glyphs[i]) && (format == 1 || i < substitutes.Length))
			{
				entries[glyphs[i]] = new int[] { format == 1 ? (glyphs[i] + delta) & 0xFFFF : substitutes[i] };
			}
		}
	}

	internal override bool TryAccept(SegmentList segments)
	{
		return Accept(segments, entries);
	}

	internal override void Apply(int index)
	{
		Replace(index, 1, entries[Glyph(index)]);
	}
}
