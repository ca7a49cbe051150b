/// <summary>
/// Wraps a property bag and pulls up to three array entries out of it at construction. Indirect
/// ItemWrapper values are resolved through PdfReader.Resolve.
/// </summary>
internal sealed class AppearanceDictionary : BoundBase
{
    private ValueList clipArray;
    private ValueList boxArray;
    private ValueList dataArray;

    public AppearanceDictionary(PropertyBag properties) : base(properties)
    {
        var dict = properties.GetEntries();

        // Lookups use a freshly built NormalizedString key each time. A missing key leaves the
        // field null, and a value that is not a ValueList also yields null through the as cast.
        if (dict.ContainsKey(new NormalizedString(StringLookup.Get(-1029649661))))
        {
            // An ItemWrapper is resolved first, so the field holds the target list rather than the
            // wrapper.
            if (dict[new NormalizedString(StringLookup.Get(-1029649661))] is ItemWrapper)
                boxArray = (PdfReader.Resolve(dict[new NormalizedString(StringLookup.Get(-1029649661))])) as ValueList;
            else
                boxArray = dict[new NormalizedString(StringLookup.Get(-1029649661))] as ValueList;
        }

        if (dict.ContainsKey(new NormalizedString(StringLookup.Get(-1029649650))))
        {
            if (dict[new NormalizedString(StringLookup.Get(-1029649650))] is ItemWrapper)
                clipArray = (PdfReader.Resolve(dict[new NormalizedString(StringLookup.Get(-1029649650))])) as ValueList;
            else
                clipArray = dict[new NormalizedString(StringLookup.Get(-1029649650))] as ValueList;
        }
        if (dict.ContainsKey(new NormalizedString(StringLookup.Get(-1029312559))))
        {

            if (dict[new NormalizedString(StringLookup.Get(-1029312559))] is ItemWrapper)
                dataArray = (PdfReader.Resolve(dict[new NormalizedString(StringLookup.Get(-1029312559))])) as ValueList;
            else
                dataArray = dict[new NormalizedString(StringLookup.Get(-1029312559))] as ValueList;
        }
    }
}
