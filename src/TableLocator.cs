internal sealed partial class TableLocator
{
    private IndexMap firstMap;

    private IndexMap secondMap;

    internal TableLocator(BinaryTableReader reader, TableHeader header)
    {
        // Nothing is read unless header.Offset is positive; otherwise both maps stay null.
        if (header.Offset > 0)
        {
            reader.Seek(header.Offset);
            reader.ReadUInt16();
            reader.ReadUInt16();
            // Of six successive ReadUInt16 reads, only the third and the sixth are kept.
            int xscale = reader.ReadUInt16();
            reader.ReadUInt16();
            reader.ReadUInt16();
            int complex_header = reader.ReadUInt16();
            // Each kept value is added to header.Offset before ReadClassDefinition is called; with Offset 100 and xscale
            // 40, firstMap is built from 140, and a zero or negative value leaves that map null.
            if (xscale > 0)
            {
                this.firstMap = ReadClassDefinition(reader, xscale + header.Offset);
            }

            if (complex_header > 0)
            {
                this.secondMap = ReadClassDefinition(reader, complex_header + header.Offset);
            }
        }
    }

    /// <summary>
    /// Reads a class definition table at the given file offset into a glyph-to-class map
    /// (format 1: a first glyph and one class per following glyph; format 2: class ranges).
    /// Glyphs it does not list are of class 0.
    /// </summary>
    internal static IndexMap ReadClassDefinition(BinaryTableReader reader, int offset)
    {
        IndexMap map = new IndexMap();
        reader.Seek(offset);
        int format = reader.ReadUInt16();
        if (format == 1)
        {
            int first = reader.ReadUInt16();
            int count = reader.ReadUInt16();
            for (int i = 0; i < count; i++)
            {
                map.Map[first + i] = reader.ReadUInt16();
            }
        }
        else if (format == 2)
        {
            int count = reader.ReadUInt16();
            for (int i = 0; i < count; i++)
            {
                int start = reader.ReadUInt16();
                int end = reader.ReadUInt16();
                int value = reader.ReadUInt16();
                for (int glyph = start; glyph <= end; glyph++)
                {
                    map.Map[glyph] = value;
                }
            }
        }
        return map;
    }

    /// <summary>
    /// Whether a lookup flag skips a glyph: bits 2, 4 and 8 skip base glyphs, ligatures and marks
    /// (glyph classes 1, 2 and 3); a mark attachment type in the high byte skips marks of any
    /// other attachment class.
    /// </summary>
    internal bool Skips(int glyph, int flag)
    {
        int value;
        int glyphClass = firstMap != null && firstMap.Map.TryGetValue(glyph, out value) ? value : 0;
        if (glyphClass == 1 && (flag & 2) != 0 || glyphClass == 2 && (flag & 4) != 0 || glyphClass == 3 && (flag & 8) != 0)
        {
            return true;
        }
        int markClass = secondMap != null && secondMap.Map.TryGetValue(glyph, out value) ? value : 0;
        return glyphClass == 3 && (flag >> 8) != 0 && markClass != flag >> 8;
    }
}
