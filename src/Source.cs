#pragma warning disable 1591

internal sealed class IndexedTable : ActionBase {
    private System.Collections.Generic.IDictionary<int, int[]> index;

    /// <summary>
    /// Creates the empty index before calling BuildIndex, so the dictionary already exists when the
    /// index is built from the values the base class received.
    /// </summary>
    internal IndexedTable(LayoutBlockBase block, int id, int[] values) : base(block, id, values) {
        index = new System.Collections.Generic.Dictionary<int, int[]>();
        BuildIndex();
    }
}
