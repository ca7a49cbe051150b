/// <summary>
/// Colour pair that defaults to a black foreground on a white background, and writes both as PDF
/// values into its property bag at construction.
/// </summary>
internal sealed class ColorScheme : ColumnSpecBase {
    private int index;
    private ColorValue foreground = new ColorValue(0, 0, 0);
    private ColorValue background = new ColorValue(255, 255, 255);
    private string name = string.Empty;

    private PropertyBag properties = new PropertyBag();

    public ColorScheme() {
        properties.Set(StringLookup.Get(-1029666697), foreground.ToPdfValue());
        properties.Set(StringLookup.Get(-1029599148), background.ToPdfValue());
    }
}
