/*
 * PairAdjustmentSubtable: one subtable of a pair adjustment lookup (positioning type 2). It passes the block and
 * value to ActionBase with null, keeps the options (PairAdjustmentGroup: the lookup's subtables), then hands the
 * subtable's offset to ReadPairSubtable, which reads it.
 */
using System;
using System.Collections.Generic;

internal sealed partial class PairAdjustmentSubtable : ActionBase
{
    private IndexMap firstMap;
    private IndexMap secondMap;
    private IList<int> indices;
    private PairAdjustmentGroup options;
    private Dictionary<int, Dictionary<int, GlyphPairAdjustment>> entriesByKey = new Dictionary<int, Dictionary<int, GlyphPairAdjustment>>();
    private IDictionary<int, GlyphPairAdjustment[]> entryArrays = new Dictionary<int, GlyphPairAdjustment[]>();
    internal PairAdjustmentSubtable(LayoutBlockBase block, int value, int offset, PairAdjustmentGroup group)
        : base(block, value, null)
    {
        // Stored before ReadPairSubtable runs, so ReadPairSubtable can read it.
        options = group;
        ReadPairSubtable(offset);
    }

    /// <summary>
    /// Reads a pair adjustment subtable: format 1 lists, per covered first glyph, second glyphs
    /// with a value record for each glyph; format 2 classes both glyphs (two class definitions)
    /// and keeps a row of value record pairs, by second class, per first class.
    /// </summary>
    private void ReadPairSubtable(int offset)
    {
        BinaryTableReader reader = Reader;
        reader.Seek(offset);
        int format = reader.ReadUInt16();
        int coverage = reader.ReadUInt16();
        int firstFormat = reader.ReadUInt16();
        int secondFormat = reader.ReadUInt16();
        int[] header = Block.ReadUInt16Array(format == 1 ? 1 : 4);
        if (format == 1)
        {
            int[] sets = Block.ReadUInt16Array(header[0]);
            indices = ReadCoverage(offset + coverage);
            for (int i = 0; i < sets.Length && i < indices.Count; i++)
            {
                reader.Seek(offset + sets[i]);
                int count = reader.ReadUInt16();
                Dictionary<int, GlyphPairAdjustment> pairs = new Dictionary<int, GlyphPairAdjustment>();
                for (int j = 0; j < count; j++)
                {
                    int glyph = reader.ReadUInt16();
                    GlyphPairAdjustment pair = new GlyphPairAdjustment();
                    pair.First = ReadValue(firstFormat);
                    pair.Second = ReadValue(secondFormat);
                    pairs[glyph] = pair;
                }
                entriesByKey[indices[i]] = pairs;
            }
            return;
        }
        for (int first = 0; first < header[2]; first++)
        {
            GlyphPairAdjustment[] row = new GlyphPairAdjustment[header[3]];
            for (int second = 0; second < row.Length; second++)
            {
                row[second] = new GlyphPairAdjustment();
                row[second].First = ReadValue(firstFormat);
                row[second].Second = ReadValue(secondFormat);
            }
            entryArrays[first] = row;
        }
        firstMap = TableLocator.ReadClassDefinition(reader, offset + header[0]);
        secondMap = TableLocator.ReadClassDefinition(reader, offset + header[1]);
        indices = ReadCoverage(offset + coverage);
    }

    protected override void ReadSubtable(int offset)
    {
        ReadPairSubtable(offset);
    }

    /// <summary>
    /// The adjustment this subtable holds for a pair of glyphs, or null when it holds none.
    /// </summary>
    private GlyphPairAdjustment Pair(int left, int right)
    {
        Dictionary<int, GlyphPairAdjustment> pairs;
        GlyphPairAdjustment[] row;
        GlyphPairAdjustment pair;
        int first;
        int second;
        if (indices == null || !indices.Contains(left))
        {
            return null;
        }
        if (entriesByKey.TryGetValue(left, out pairs))
        {
            return pairs.TryGetValue(right, out pair) ? pair : null;
        }
        if (firstMap == null)
        {
            return null;
        }
        firstMap.Map.TryGetValue(left, out first);
        secondMap.Map.TryGetValue(right, out second);
        return entryArrays.TryGetValue(first, out row) && second < row.Length ? row[second] : null;
    }

    /// <summary>
    /// The index of the second glyph of the accepted pair.
    /// </summary>
    private int next;

    /// <summary>
    /// Keeps the run and tells whether the glyph at its offset and the next one the lookup flag
    /// does not skip are a pair of the first of the lookup's subtables that holds them.
    /// </summary>
    internal override bool TryAccept(SegmentList segments)
    {
        this.segments = segments;
        int at = segments.GetOffset();
        if (at < 0 || at >= segments.GetItems().Count || Skipped(at))
        {
            return false;
        }
        next = at + 1;
        while (next < segments.GetItems().Count && Skipped(next))
        {
            next++;
        }
        options.Accepted = null;
        for (int i = 0; i < options.Subtables.Count && next < segments.GetItems().Count && options.Accepted == null; i++)
        {
            options.Accepted = options.Subtables[i].Pair(Glyph(at), Glyph(next));
        }
        return options.Accepted != null;
    }

    /// <summary>
    /// Adds the pair's value records to the two glyphs; the run's offset moves to the second
    /// glyph, or past it when that glyph was adjusted.
    /// </summary>
    internal override void Apply(int index)
    {
        Adjust(index, options.Accepted.First);
        Adjust(next, options.Accepted.Second);
        segments.SetOffset(Array.Exists(options.Accepted.Second, value => value != 0) ? next + 1 : next);
    }
}
