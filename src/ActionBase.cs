internal abstract partial class ActionBase
{
    private int value;
    private int[] values;
    private LayoutBlockBase block;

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
}
