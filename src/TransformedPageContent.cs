internal sealed partial class TransformedPageContent : PatternColorSpace
{
    private SegmentFactory segments;
    private readonly PropertyBag properties;
    private ValueList matrix;
    private ValueList bounds;
    private bool firstFlag;
    private bool secondFlag;
    private string label;

    public TransformedPageContent(PropertyBag source, bool first, bool second, string name)
    {
        properties = source;
        // The segments are built from the same property bag that is kept in properties.
        segments = CreateSegments(source);
        // Takes the entry cast to ValueList when the key is present, otherwise the identity matrix
        // 1 0 0 1 0 0. A present entry of another type gives null.
        matrix = source.GetEntries().ContainsKey(new NormalizedString(StringLookup.Get(-1029332402))) ? source.GetEntries()[new NormalizedString(StringLookup.Get(-1029332402))] as ValueList : new ValueList(new int[] {1, 0, 0, 1, 0, 0});
        firstFlag = first;
        secondFlag = second;
        label = name;
    }

    /// <summary>
    /// The shading the pattern paints: its /Shading dictionary (an empty one when there is none).
    /// </summary>
    private static SegmentFactory CreateSegments(PropertyBag source)
    {
        return new StyleOptions(PdfReader.Resolve(source.Get("Shading")) as PropertyBag ?? new PropertyBag());
    }
}
