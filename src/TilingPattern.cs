/// <summary>
/// Settings read from a pattern dictionary.
/// </summary>
internal sealed partial class TilingPattern : PatternColorSpace
{
    private int tilingType;
    private int paintType;
    private ValueList boundingBox;
    private NumericValue xStep;
    private NumericValue yStep;
    private PropertyBag resources;
    private ValueList matrix;
    private PdfStreamObject stream;
    private ImageSurface surface;
    private bpt paintState;

    public TilingPattern(PropertyBag properties)
    {
        // Both entries are resolved through PdfReader.Resolve. If either is missing or not
        // numeric, the constructor returns early and every field keeps its default.
        NumericValue first = PdfReader.Resolve(properties.GetItems()[new NormalizedString(StringLookup.Get(-1029612810))]) as NumericValue;
        NumericValue second = PdfReader.Resolve(properties.GetItems()[new NormalizedString(StringLookup.Get(-1029305748))]) as NumericValue;
        if (first == null || second == null)
        {
            return;
        }

        paintType = first.ToInt32();
        tilingType = second.ToInt32();
        // The step values and the bounding box are not resolved, so they are kept only when stored
        // directly as a number or a list; otherwise they are null.
        xStep = properties.GetItems()[new NormalizedString(StringLookup.Get(-1029612823))] as NumericValue;
        yStep = properties.GetItems()[new NormalizedString(StringLookup.Get(-1029613035))] as NumericValue;
        resources = GetResources(properties);
        boundingBox = properties.GetItems()[new NormalizedString(StringLookup.Get(-1029333675))] as ValueList;
        // An absent key gives the identity matrix 1 0 0 1 0 0. A present key whose value is not a
        // ValueList gives null.
        matrix = properties.GetItems().ContainsKey(new NormalizedString(StringLookup.Get(-1029332402)))
            ? properties.GetItems()[new NormalizedString(StringLookup.Get(-1029332402))] as ValueList
            : new ValueList(new int[] { 1, 0, 0, 1, 0, 0 });
        // stream is set only when the dictionary itself is a content stream.
        stream = properties is PdfStreamObject ? properties as PdfStreamObject : null;
    }

    /// <summary>
    /// The pattern's own resources (its Resources entry, resolved), or null.
    /// </summary>
    private static PropertyBag GetResources(PropertyBag properties)
    {
        NormalizedString key = new NormalizedString("Resources");
        return properties.GetItems().ContainsKey(key) ? PdfReader.Resolve(properties.GetItems()[key]) as PropertyBag : null;
    }
}
