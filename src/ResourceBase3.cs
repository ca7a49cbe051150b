internal abstract partial class ResourceBase3 : StyleBase
{
    private ColorFill fill;

    /// <summary>
    /// The parameterless constructor runs first, and then the fill is stored.
    /// </summary>
    /// <summary>
    /// A resource without a fill.
    /// </summary>
    protected ResourceBase3()
    {
    }

    protected ResourceBase3(ColorFill fill) : this()
    {
        this.fill = fill;
    }
}
