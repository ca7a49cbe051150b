/// <summary>
/// Holds a style string, width, float pattern and its own dictionary; construction runs Initialize.
/// </summary>
internal sealed class StyleSettings : ColumnSpecBase
{
    private bool _isSet;
    private string _style;
    private float _width;
    private float[] _pattern;
    private PropertyBag _dictionary = new PropertyBag();

    public StyleSettings()
    {
        Initialize();
    }

    /// <summary>
    /// A new style is not set yet: solid (no dash pattern), one point wide.
    /// </summary>
    private void Initialize()
    {
        _isSet = false;
        _style = string.Empty;
        _width = 1f;
        _pattern = new float[0];
    }
}
