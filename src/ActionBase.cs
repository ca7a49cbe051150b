/*
 * ActionBase: one lookup of an OpenType glyph substitution table (LayoutBlockBase). It keeps the
 * table it was read from, the lookup type and the file offsets of its subtables;
 * __nac85766a6a46faa272d32d09, called last by each subclass constructor once its own lists exist,
 * reads the subtables in order. A glyph run is a SegmentList whose items' positions are glyph ids
 * and whose texts are the characters each glyph stands for.
 */
using System.Collections.Generic;

internal abstract partial class ActionBase
{
    private int value;
    private int[] values;
    private LayoutBlockBase block;

    /// <summary>
    /// The run the last TryAccept was given; Apply works on it.
    /// </summary>
    protected SegmentList segments;

    /// <summary>
    /// The lookup flag: which glyph classes (base, ligature, mark, or marks of another attachment
    /// class) matching steps over.
    /// </summary>
    internal int Flag;

    internal ActionBase(LayoutBlockBase block, int value, int[] values)
    {
        Assign(value);
        Assign(values);
        Assign(block);
    }

    /// <summary>
    /// Subclasses decide whether a segment list is accepted and apply the action at an index, while
    /// the base keeps the block and values they share.
    /// </summary>
    internal abstract bool TryAccept(SegmentList segments);

    internal abstract void Apply(int index);

    /// <summary>
    /// Reads one subtable at the given file offset into the subclass's lists.
    /// </summary>
    protected abstract void ReadSubtable(int offset);

    private void Assign(int type)
    {
        value = type;
    }

    private void Assign(int[] offsets)
    {
        values = offsets;
    }

    private void Assign(LayoutBlockBase owner)
    {
        block = owner;
    }

    /// <summary>
    /// The lookup type (1 single, 2 multiple, 3 alternate, 4 ligature, 5 context, 6 chained
    /// context, 7 extension).
    /// </summary>
    protected int Type
    {
        get { return value; }
    }

    protected LayoutBlockBase Block
    {
        get { return block; }
    }

    protected BinaryTableReader Reader
    {
        get { return block.aiuw(); }
    }

    /// <summary>
    /// Reads each subtable of the lookup, in file order.
    /// </summary>
    protected void __nac85766a6a46faa272d32d09()
    {
        foreach (int offset in values ?? new int[0])
        {
            ReadSubtable(offset);
        }
    }

    /// <summary>
    /// Reads a coverage table (format 1: a glyph list; format 2: glyph ranges); the index of a
    /// glyph in the result is its coverage index.
    /// </summary>
    protected int[] ReadCoverage(int offset)
    {
        BinaryTableReader reader = Reader;
        reader.keq(offset);
        int format = reader.akbz();
        int count = reader.akbz();
        if (format == 1)
        {
            return block.aiva(count);
        }
        List<int> glyphs = new List<int>();
        for (int i = 0; i < count; i++)
        {
            int start = reader.akbz();
            int end = reader.akbz();
            reader.akbz();
            for (int glyph = start; glyph <= end; glyph++)
            {
                glyphs.Add(glyph);
            }
        }
        return glyphs.ToArray();
    }

    /// <summary>
    /// Reads a subtable of a coverage offset, a count and that many offsets to glyph arrays (count
    /// then glyphs), as multiple and alternate substitutions store them, keyed by covered glyph.
    /// </summary>
    protected void ReadGlyphSets(int offset, IDictionary<int, int[]> map)
    {
        BinaryTableReader reader = Reader;
        reader.keq(offset + 2);
        int coverage = reader.akbz();
        int[] sets = block.aiva(reader.akbz());
        int[] glyphs = ReadCoverage(offset + coverage);
        for (int i = 0; i < sets.Length && i < glyphs.Length; i++)
        {
            reader.keq(offset + sets[i]);
            int[] set = block.aiva(reader.akbz());
            if (!map.ContainsKey(glyphs[i]))
            {
                map[glyphs[i]] = set;
            }
        }
    }

    /// <summary>
    /// The glyph id at an index of the current run.
    /// </summary>
    protected int Glyph(int index)
    {
        return segments.GetItems()[index].GetPosition();
    }

    /// <summary>
    /// Whether the lookup flag skips the glyph at an index of the current run.
    /// </summary>
    protected bool Skipped(int index)
    {
        return block.Skips(Glyph(index), Flag);
    }

    /// <summary>
    /// Keeps the run and tells whether the glyph at its offset is a key of the map.
    /// </summary>
    protected bool Accept(SegmentList run, IDictionary<int, int[]> map)
    {
        segments = run;
        int at = run.GetOffset();
        return at >= 0 && at < run.GetItems().Count && map.ContainsKey(Glyph(at)) && !Skipped(at);
    }

    /// <summary>
    /// Replaces count glyphs at index by the given glyphs: the first new glyph takes the joined
    /// texts of those replaced, the others none. The run's length follows and its offset moves
    /// past the new glyphs.
    /// </summary>
    protected void Replace(int index, int count, int[] glyphs)
    {
        List<SortItem> items = segments.GetItems();
        List<string> texts = segments.GetTexts();
        items.RemoveRange(index, count);
        List<SortItem> added = new List<SortItem>();
        foreach (int glyph in glyphs)
        {
            added.Add(new SortItem(glyph));
        }
        items.InsertRange(index, added);
        if (texts.Count > 0)
        {
            string joined = string.Concat(texts.GetRange(index, count));
            texts.RemoveRange(index, count);
            string[] parts = new string[glyphs.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = i == 0 ? joined : string.Empty;
            }
            texts.InsertRange(index, parts);
        }
        segments.SetLength(segments.GetLength() - count + glyphs.Length);
        segments.SetOffset(index + glyphs.Length);
    }
}
