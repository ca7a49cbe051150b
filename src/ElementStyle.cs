internal sealed partial class ElementStyle : PdfFunctionBase
{
    private int widthValue;
    private int offset = 0;

    private ValueList values = null;

    private ValueList appearance = null;

    private ValueList defaults = null;

    private int[][] ranges;

    private int selection;

    private string styleName = null;
    public ElementStyle(PropertyBag properties) : base(properties)
    {
        // Widths is used only when it is a NumericValue and GetEntries() also contains the key; in every
        // other case the width falls back to 8.
        NumericValue widths = default(NumericValue);
        NumericValue entry = properties[new NormalizedString("Widths")] as NumericValue;
        if (entry != null)
        {
            widths = entry;
        }
        if (widths != null)
        {
            if (properties.GetEntries().ContainsKey(new NormalizedString("Widths")))
            {
                this.widthValue = widths.ToInt32();
            }
            else
            {
                this.widthValue = 8;
            }
        }
        else
        {
            this.widthValue = 8;
        }
        defaults = null;
        appearance = null;
        values = null;
        // Each of DV, MK and V is read only if present and kept only if PdfReader.Resolve resolves it
        // to a ValueList; otherwise that field stays null.
        if (properties != null)
        {
            if (properties.ContainsKey("DV"))
            {
                defaults = PdfReader.Resolve(properties.Get("DV")) as ValueList;
            }
            if (properties.ContainsKey("MK"))
            {
                appearance = PdfReader.Resolve(properties.Get("MK")) as ValueList;
            }
            if (properties.ContainsKey("V"))
            {
                values = PdfReader.Resolve(properties.Get("V")) as ValueList;
            }
        }
        // The bag is parsed twice, once for the style name and once as a PdfStreamObject; the "as"
        // cast passes null when the bag is not one.
        styleName = this.Parse(properties);
        this.Parse(properties as PdfStreamObject);
    }

    /// <summary>
    /// Reads the sample grid: for each input (one count per entry of values), the range of sample
    /// indices it is mapped onto, from the pairs of appearance when it has one per input, else 0
    /// to the count less one. Gives the name of the filter the samples are stored with; null when
    /// they are stored as they are.
    /// </summary>
    private string Parse(PropertyBag dictionary)
    {
        int inputs = values == null ? 0 : values.Count();
        bool encoded = appearance != null && appearance.Count() >= 2 * inputs;
        ranges = new int[inputs][];
        for (int i = 0; i < inputs; i++)
        {
            ranges[i] = encoded ? new int[] { Whole(appearance, 2 * i), Whole(appearance, 2 * i + 1) } : new int[] { 0, Whole(values, i) - 1 };
        }
        NormalizedString filter = dictionary == null ? null : PdfReader.Resolve(dictionary.Get("Filter")) as NormalizedString;
        return filter == null ? null : filter.GetName();
    }

    /// <summary>
    /// Reads the sample data: offset becomes its length in bytes and selection the number of
    /// samples it holds at widthValue bits each. A dictionary that is not a stream has none.
    /// </summary>
    private void Parse(PdfStreamObject stream)
    {
        if (stream == null)
        {
            return;
        }
        offset = stream.GetDecodedBytes().Length;
        selection = widthValue > 0 ? offset * 8 / widthValue : 0;
    }

    /// <summary>
    /// The number at the index of the array as a whole number; 0 when it is not a number.
    /// </summary>
    private static int Whole(ValueList list, int index)
    {
        NumericValue number = PdfReader.Resolve(list[index]) as NumericValue;
        return number == null ? 0 : (int)number.ToSingle();
    }
}
