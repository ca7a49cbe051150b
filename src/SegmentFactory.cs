internal abstract partial class SegmentFactory
{
    private ResourceLoader loader;
    private bool isLoaded;
    private bool isShared;
    private string name;

    /// <summary>
    /// Each subclass builds a layout node from the given transform.
    /// </summary>
    internal abstract BrushBase BuildSegment(Matrix2D2 transform);

    public SegmentFactory(PropertyBag properties)
    {
        // The loader comes from CreateLoader; the other fields keep their defaults.
        dictionary = properties;
        loader = CreateLoader(properties);
    }

    /// <summary>The shading dictionary the segments are built from.</summary>
    private PropertyBag dictionary;

    internal PropertyBag GetDictionary()
    {
        return dictionary;
    }

    /// <summary>The colour space the shading's colours are given in.</summary>
    internal ResourceLoader GetLoader()
    {
        return loader;
    }

    /// <summary>
    /// The colour space the dictionary's /ColorSpace names: a device space by its name (or the
    /// first name of an array), an ICC-based space by its /N component count; RGB otherwise.
    /// </summary>
    private static ResourceLoader CreateLoader(PropertyBag properties)
    {
        NodeValue space = PdfReader.Resolve(properties.Get("ColorSpace"));
        ValueList array = space as ValueList;
        if (array != null && array.Count() > 0)
        {
            PropertyBag stream = array.Count() > 1 ? PdfReader.Resolve(array[1]) as PropertyBag : null;
            NumericValue count = stream != null ? PdfReader.Resolve(stream.Get("N")) as NumericValue : null;
            if (count != null)
            {
                return new DeviceColorLoader(count.ToInt32());
            }
            space = PdfReader.Resolve(array[0]);
        }
        string name = space is NormalizedString ? ((NormalizedString)space).GetText() : string.Empty;
        if (name == "DeviceGray" || name == "G" || name == "CalGray")
        {
            return new DeviceColorLoader(1);
        }
        if (name == "DeviceCMYK" || name == "CMYK")
        {
            return new DeviceColorLoader(4);
        }
        return new DeviceColorLoader(3);
    }
}
