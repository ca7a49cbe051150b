internal sealed partial class LabelBlock : FontBase
{
    /// <summary>
    /// Stores the source, then builds the layout before applying defaults.
    /// </summary>
    public LabelBlock(daq c, float x, FontStyleFlags @as) : base(x, @as)
    {
        this.source = c;
        this.BuildLayout();
        this.ApplyDefaults();
    }
    private daq source;
}
