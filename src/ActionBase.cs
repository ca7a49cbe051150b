/*
 * ActionBase: one lookup of an OpenType glyph substitution or positioning table (LayoutBlockBase,
 * PositionLayout). It keeps the
 * table it was read from, the lookup type and the file offsets of its subtables;
 * ReadSubtables, called last by each subclass constructor once its own lists exist,
 * reads the subtables in order. A glyph run is a SegmentList whose items' positions are glyph ids
 * and whose texts are the characters each glyph stands for; positioning lookups adjust its
 * Placements.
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
    /// context, 7 extension; of a positioning table: 2 pair, 4 to 6 mark to base, ligature and
    /// mark, 9 extension).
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
        get { return block.GetReader(); }
    }

    /// <summary>
    /// Reads each subtable of the lookup, in file order.
    /// </summary>
    protected void ReadSubtables()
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
        reader.Seek(offset);
        int format = reader.ReadUInt16();
        int count = reader.ReadUInt16();
        if (format == 1)
        {
            return block.ReadUInt16Array(count);
        }
        List<int> glyphs = new List<int>();
        for (int i = 0; i < count; i++)
        {
            int start = reader.ReadUInt16();
            int end = reader.ReadUInt16();
            reader.ReadUInt16();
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
        reader.Seek(offset + 2);
        int coverage = reader.ReadUInt16();
        int[] sets = block.ReadUInt16Array(reader.ReadUInt16());
        int[] glyphs = ReadCoverage(offset + coverage);
        for (int i = 0; i < sets.Length && i < glyphs.Length; i++)
        {
            reader.Seek(offset + sets[i]);
            int[] set = block.ReadUInt16Array(reader.ReadUInt16());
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

    /// <summary>
    /// The placement of the glyph at an index of the current run (x placement, y placement, x
    /// advance, y advance, in font units); the run's placements grow to its items on first use.
    /// </summary>
    protected int[] Placement(int index)
    {
        List<int[]> placements = segments.Placements;
        while (placements.Count < segments.GetItems().Count)
        {
            placements.Add(new int[4]);
        }
        return placements[index];
    }

    /// <summary>
    /// Adds a value record to the placement of the glyph at an index.
    /// </summary>
    protected void Adjust(int index, int[] value)
    {
        int[] placement = Placement(index);
        for (int i = 0; i < 4; i++)
        {
            placement[i] += value[i];
        }
    }

    /// <summary>
    /// Reads a value record of the given format at the reader's position: the x placement, y
    /// placement, x advance and y advance it holds (flags 1, 2, 4, 8; absent ones are 0); the
    /// device table offsets (flags 16 to 128) are read past.
    /// </summary>
    protected int[] ReadValue(int format)
    {
        int[] value = new int[4];
        for (int bit = 0; bit < 8; bit++)
        {
            if ((format & 1 << bit) != 0)
            {
                int read = (short)Reader.ReadUInt16();
                if (bit < 4)
                {
                    value[bit] = read;
                }
            }
        }
        return value;
    }

    /// <summary>
    /// Reads an anchor table: every format starts with its x and y coordinates.
    /// </summary>
    protected AnchorPoint ReadAnchor(int offset)
    {
        Reader.Seek(offset + 2);
        AnchorPoint anchor = new AnchorPoint();
        anchor.X = (short)Reader.ReadUInt16();
        anchor.Y = (short)Reader.ReadUInt16();
        return anchor;
    }

    /// <summary>
    /// Reads a mark attachment subtable (mark coverage, coverage of the glyphs marks attach to,
    /// class count, mark array, then the base, ligature or second-mark array): each mark's class
    /// and anchor, and an anchor per class for each base or second mark (types 4 and 6) or for
    /// each component of a ligature (type 5).
    /// </summary>
    protected Catalog ReadMarks(int offset)
    {
        BinaryTableReader reader = Reader;
        reader.Seek(offset + 2);
        int[] header = block.ReadUInt16Array(5);
        int classCount = header[2];
        int[] marks = ReadCoverage(offset + header[0]);
        int[] targets = ReadCoverage(offset + header[1]);
        Catalog catalog = new Catalog();
        reader.Seek(offset + header[3]);
        int[] records = block.ReadUInt16Array(reader.ReadUInt16() * 2);
        for (int i = 0; i < marks.Length && 2 * i < records.Length; i++)
        {
            MarkRecord mark = new MarkRecord();
            mark.Class = records[2 * i];
            mark.Anchor = ReadAnchor(offset + header[3] + records[2 * i + 1]);
            catalog.Sprites[marks[i]] = mark;
        }
        int array = offset + header[4];
        reader.Seek(array);
        int count = reader.ReadUInt16();
        if (Type == 5)
        {
            int[] attachments = block.ReadUInt16Array(count);
            for (int i = 0; i < targets.Length && i < count; i++)
            {
                reader.Seek(array + attachments[i]);
                catalog.Sequences[targets[i]] = ReadAnchors(array + attachments[i], block.ReadUInt16Array(reader.ReadUInt16() * classCount), classCount);
            }
            return catalog;
        }
        IList<AnchorPoint[]> rows = ReadAnchors(array, block.ReadUInt16Array(count * classCount), classCount);
        for (int i = 0; i < targets.Length && i < rows.Count; i++)
        {
            catalog.Frames[targets[i]] = rows[i];
        }
        return catalog;
    }

    /// <summary>
    /// Reads rows of classCount anchor offsets from start into rows of anchors (null where the
    /// offset is 0).
    /// </summary>
    private IList<AnchorPoint[]> ReadAnchors(int start, int[] offsets, int classCount)
    {
        List<AnchorPoint[]> rows = new List<AnchorPoint[]>();
        for (int i = 0; classCount > 0 && i + classCount <= offsets.Length; i += classCount)
        {
            AnchorPoint[] row = new AnchorPoint[classCount];
            for (int c = 0; c < classCount; c++)
            {
                row[c] = offsets[i + c] == 0 ? null : ReadAnchor(start + offsets[i + c]);
            }
            rows.Add(row);
        }
        return rows;
    }

    private int attachTo;

    private AnchorPoint markAnchor;

    private AnchorPoint targetAnchor;

    /// <summary>
    /// Keeps the run and tells whether the glyph at its offset is a mark of a subtable's catalog
    /// with an anchor of its class on the glyph it attaches to: the base or ligature before it
    /// past any marks (types 4 and 5; a ligature's last component), or the glyph before it that
    /// the lookup flag does not skip (type 6).
    /// </summary>
    protected bool AcceptMark(SegmentList run, IList<Catalog> catalogs)
    {
        segments = run;
        int at = run.GetOffset();
        if (at < 0 || at >= run.GetItems().Count || Skipped(at))
        {
            return false;
        }
        int target = at - 1;
        while (target >= 0 && (Type == 6 ? Skipped(target) : block.Skips(Glyph(target), 8)))
        {
            target--;
        }
        foreach (Catalog catalog in catalogs)
        {
            MarkRecord mark;
            AnchorPoint[] anchors;
            IList<AnchorPoint[]> components;
            if (target < 0 || !catalog.Sprites.TryGetValue(Glyph(at), out mark))
            {
                continue;
            }
            if (catalog.Sequences.TryGetValue(Glyph(target), out components) && components.Count > 0)
            {
                anchors = components[components.Count - 1];
            }
            else if (!catalog.Frames.TryGetValue(Glyph(target), out anchors))
            {
                continue;
            }
            if (mark.Class < anchors.Length && anchors[mark.Class] != null)
            {
                attachTo = target;
                markAnchor = mark.Anchor;
                targetAnchor = anchors[mark.Class];
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Places the mark at an index so that its anchor falls on the accepted anchor of the glyph
    /// it attaches to: from the mark's own pen position, back over the advances from that glyph
    /// to the mark. The run's offset moves past the mark.
    /// </summary>
    protected void AttachMark(int index)
    {
        int[] target = Placement(attachTo);
        int x = target[0] + targetAnchor.X - markAnchor.X;
        for (int i = attachTo; i < index; i++)
        {
            x -= block.Area.Advance(Glyph(i)) + Placement(i)[2];
        }
        int[] placement = Placement(index);
        placement[0] = x;
        placement[1] = target[1] + targetAnchor.Y - markAnchor.Y;
        segments.SetOffset(index + 1);
    }
}
