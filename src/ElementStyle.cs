internal sealed partial class ElementStyle : cxa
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
        // Widths is used only when it is a NumericValue and akos() also contains the key; in every
        // other case the width falls back to 8.
        NumericValue widths = default(NumericValue);
        NumericValue entry = properties[new NormalizedString("Widths")] as NumericValue;
        if (entry != null)
        {
            widths = entry;
        }
        if (widths != null)
        {
            if (properties.akos().ContainsKey(new NormalizedString("Widths")))
            {
                this.widthValue = widths.amib();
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
        // Each of DV, MK and V is read only if present and kept only if PdfReader.ucc resolves it
        // to a ValueList; otherwise that field stays null.
        if (properties != null)
        {
            if (properties.akol("DV"))
            {
                defaults = PdfReader.ucc(properties.lwx("DV")) as ValueList;
            }
            if (properties.akol("MK"))
            {
                appearance = PdfReader.ucc(properties.lwx("MK")) as ValueList;
            }
            if (properties.akol("V"))
            {
                values = PdfReader.ucc(properties.lwx("V")) as ValueList;
            }
        }
        // The bag is parsed twice, once for the style name and once as a ContentStream2; the "as"
        // cast passes null when the bag is not one.
        styleName = this.Parse(properties);
        this.Parse(properties as ContentStream2);
    }
}
