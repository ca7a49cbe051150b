internal abstract partial class StrokedShapeBase : StyleBase
{
    private ColorFill fill;

    /// <summary>
    /// The parameterless constructor runs first, and then the fill is stored.
    /// </summary>
    /// <summary>
    /// A resource without a fill.
    /// </summary>
    protected StrokedShapeBase()
    {
    }

    protected StrokedShapeBase(ColorFill fill) : this()
    {
        this.fill = fill;
    }
}
