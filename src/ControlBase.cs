internal abstract partial class ControlBase : StrokedShapeBase
{
    private BrushBase node;

    /// <summary>
    /// Both constructors first chain to another ControlBase constructor and only then record the
    /// owning BrushBase.
    /// </summary>
    protected ControlBase()
    {
    }

    protected ControlBase(ColorFill fill) : base(fill)
    {
    }

    protected ControlBase(BrushBase owner) : this()
    {
        node = owner;
    }

    protected ControlBase(ColorFill fill, BrushBase owner) : this(fill)
    {
        node = owner;
    }
}
