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
}
