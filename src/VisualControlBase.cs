internal partial class VisualControlBase
{
    protected internal Rect Frame;

    private ColorValue firstColor;

    private ColorValue secondColor;

    private ColorValue thirdColor;

    private float firstValue;

    private float secondValue;

    private FloatPoint origin;

    protected internal AssetIndex Size;

    /// <summary>
    /// The name and text fields start as empty strings rather than null.
    /// </summary>
    private string name = string.Empty;

    private StyleSheet style;

    private float thirdValue;

    private float fourthValue;

    private string text = string.Empty;

    protected float Radius;

    internal bool IsVisible;

    internal bool IsEnabled;

    /// <summary>
    /// Every construction path runs InitializeDefaults first, because the text constructor chains here.
    /// </summary>
    public VisualControlBase()
    {
        InitializeDefaults();
    }

    /// <summary>
    /// SetText receives the text only after the parameterless setup has run.
    /// </summary>
    public VisualControlBase(string text) : this()
    {
        SetText(text);
    }

    /// <summary>
    /// Common setup of every constructor: the shape starts visible and enabled.
    /// </summary>
    private void InitializeDefaults()
    {
        IsVisible = true;
        IsEnabled = true;
    }

    /// <summary>
    /// Sets the text of the shape.
    /// </summary>
    internal void SetText(string value)
    {
        text = value;
    }
}
