internal sealed partial class ParameterSet : ParagraphStyle
{
    private double fontSize;
    private string fontName;
    private double leading;
    private bool isBold;
    private int renderMode;
    private BigCounter counter;
    private string text;
    private string encoding;
    private FontStyleFlags2 fontStyle;
    private bool isItalic;
    private bool isUnderline;
    private NodeKey key;
    private double x;
    private double y;
    private double width;
    private double height;
    private double wordSpacing;
    private double charSpacing;
    private double rise;
    private bool isClipped;
    private Matrix2D2 matrix;
    private AbsoluteVector2D position;
    private DoubleRect bounds;
    private int index;
    private Layout layout;
    private double scale;
    private bool isVisible;
    private int pageIndex;
    public ParameterSet()
    {
        // Sets the defaults: scale 1000, rise 0 and an identity matrix. All other fields keep
        // their type defaults until set.
        SetScale(1000d);
        SetRise(0d);
        SetMatrix(Matrix2D2.Identity());
    }
    public override string ToString()
    {
        // The text comes entirely from Describe.
        return Describe();
    }

    /// <summary>
    /// The units per text space unit the sizes are given in.
    /// </summary>
    internal void SetScale(double value)
    {
        scale = value;
    }

    /// <summary>
    /// The text rise, the baseline shift.
    /// </summary>
    internal void SetRise(double value)
    {
        rise = value;
    }

    /// <summary>
    /// The text matrix.
    /// </summary>
    internal void SetMatrix(Matrix2D2 value)
    {
        matrix = value;
    }

    /// <summary>
    /// The state in short: font and size, the position and size of the text, and the text itself.
    /// </summary>
    private string Describe()
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} [{2} {3} {4} {5}] {6}", fontName, fontSize, x, y, width, height, text);
    }
}
