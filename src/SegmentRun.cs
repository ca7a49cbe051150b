internal sealed partial class SegmentRun : CodeTableBase {
    private ushort[] codes;
    private CodeEntry[] entries;
    /// <summary>
    /// count and limit are ushort, so neither can exceed 65535.
    /// </summary>
    private ushort count;
    private ushort limit;

    public SegmentRun(HuffmanNode node, ushort size) : base(node) {
        Initialize(size);
    }

    /// <summary>
    /// Makes room for size codes and their entries; the run starts empty.
    /// </summary>
    private void Initialize(ushort size) {
        codes = new ushort[size];
        entries = new CodeEntry[size];
        limit = size;
        count = 0;
    }
}
