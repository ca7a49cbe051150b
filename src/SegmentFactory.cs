internal abstract partial class SegmentFactory
{
    private ResourceLoader loader;
    private bool isLoaded;
    private bool isShared;
    private string name;

    /// <summary>
    /// Each subclass builds a layout node from the given transform.
    /// </summary>
    internal abstract LayoutNode BuildSegment(Matrix2D2 transform);

    public SegmentFactory(PropertyBag properties)
    {
        // The loader comes from CreateLoader; the other fields keep their defaults.
        loader = CreateLoader(properties);
    }
}
