internal partial class IndexedChild : SizedTableBase
{
    /// <summary>
    /// Stores the given index unchanged and starts from the state that Rect4.apqc() returns.
    /// </summary>
    public IndexedChild(HuffmanNode c, ushort x) : base(c)
    {
        this.index = x;
        this.AssignState(Rect4.apqc());
    }
    private readonly ushort index;
    private short offset;
    private Insets insets;

    /// <summary>
    /// Bytes of the entry's header: the 16-bit offset and the four 16-bit bounds of insets.
    /// </summary>
    internal override uint GetSize()
    {
        return 10u;
    }

    /// <summary>
    /// Takes the entry's bounds from the rectangle, as integer insets.
    /// </summary>
    private void AssignState(Rect4 state)
    {
        this.insets = state;
    }
}
