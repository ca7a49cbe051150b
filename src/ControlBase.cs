internal abstract partial class ControlBase : StrokedShapeBase
{
    private LayoutNode node;

    /// <summary>
    /// Both constructors first chain to another ControlBase constructor and only then record the
    /// owning LayoutNode.
    /// </summary>
    protected ControlBase()
    {
    }

    protected ControlBase(ColorFill fill) : base(fill)
    {
    }

    protected ControlBase(LayoutNode owner) : this()
    {
        node = owner;
    }

    protected ControlBase(ColorFill fill, LayoutNode owner) : this(fill)
    {
        node = owner;
    }
}
