internal sealed partial class ShapeElement : FixedSizeTextBoxBase {
    /// <summary>
    /// NaN until an angle is set.
    /// </summary>
    private double angle = double.NaN;
    private int index;
    private ShapeLayer layer;
    /// <summary>
    /// Starts with a zero margin on all four sides.
    /// </summary>
    private Thickness margin = new Thickness(0f, 0f, 0f, 0f);
    private StyledText styledText = new StyledText();
    private string text = string.Empty;
    private string tooltip = string.Empty;
    internal TextElement Element;

    /// <summary>
    /// Takes its size from the asset and otherwise matches the other constructor: height first,
    /// then width, then text, left alignment, and 3 units of padding on the left and right.
    /// </summary>
    public ShapeElement(string text, AssetIndex asset) {
        SetHeight(asset.GetHeight());
        SetWidth(asset.GetWidth());
        SetText(text);
        SetAlignment(TextAlignment.Left);
        GetPadding().SetLeft(3f);
        GetPadding().SetRight(3f);
    }

    /// <summary>
    /// Sets the given size and text, aligns left, and pads 3 units on each side while leaving top
    /// and bottom padding unchanged.
    /// </summary>
    public ShapeElement(string text, float width, float height) {
        SetHeight(height);
        SetWidth(width);
        SetText(text);
        SetAlignment(TextAlignment.Left);
        GetPadding().SetLeft(3f);
        GetPadding().SetRight(3f);
    }
}
