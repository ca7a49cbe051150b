/// <summary>
/// Holds text style options: underline flag, font names, outline style and width, and a rounding
/// mode that starts at RoundingMode.Round while the other fields take their type defaults.
/// </summary>
internal sealed class TextStyle4 : AnnotationBase {
    internal bool IsUnderlined;
    internal string FontName;
    internal string FontFamilyName;
    private OutlineStyle outlineStyle;
    private RoundingMode roundingMode = RoundingMode.Round;
    private float outlineWidth;

    public TextStyle4() {
    }
}
