internal partial class IndexedChild : SizedTableBase
{
    /// <summary>
    /// Stores the given index unchanged and starts from the state that DoubleRect.GetEmpty() returns.
    /// </summary>
    public IndexedChild(HuffmanNode c, ushort x) : base(c)
    {
        this.index = x;
        this.AssignState(DoubleRect.GetEmpty());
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
    private void AssignState(DoubleRect state)
    {
        this.insets = state;
    }
}
