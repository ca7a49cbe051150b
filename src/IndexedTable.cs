#pragma warning disable 1591

internal sealed class IndexedTable : ActionBase {
    private System.Collections.Generic.IDictionary<int, int[]> index;

    /// <summary>
    /// Creates the empty index before calling BuildIndex, so the dictionary already exists when the
    /// index is built from the values the base class received.
    /// </summary>
    internal IndexedTable(LayoutBlockBase block, int id, int[] values) : base(block, id, values) {
        index = new System.Collections.Generic.Dictionary<int, int[]>();
        ReadSubtables();
    }

    /// <summary>
    /// Reads a multiple (type 2) or alternate (type 3) substitution subtable: both list a glyph
    /// array per covered glyph.
    /// </summary>
    protected override void ReadSubtable(int offset) {
        ReadGlyphSets(offset, index);
    }

    internal override bool TryAccept(SegmentList segments) {
        return Accept(segments, index);
    }

    /// <summary>
    /// A multiple substitution puts its whole sequence in place of the glyph; an alternate one
    /// puts the first (default) alternate.
    /// </summary>
    internal override void Apply(int position) {
        int[] glyphs = index[Glyph(position)];
        Replace(position, 1, Type == 3 && glyphs.Length > 0 ? new int[] { glyphs[0] } : glyphs);
    }
}
