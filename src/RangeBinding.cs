internal sealed partial class RangeBinding : ColorSourceBase
{
    private ColorValue startColor;
    private ColorValue endColor;
    private TextDirection direction;
    /// <summary>
    /// The two-colour form leaves direction at its default. The three-colour form also sets
    /// direction, and all values go through setters.
    /// </summary>
    public RangeBinding(ColorValue start, ColorValue end)
    {
        SetStartColor(start);
        SetEndColor(end);
    }
    public RangeBinding(ColorValue start, ColorValue end, TextDirection textDirection)
    {
        SetStartColor(start);
        SetEndColor(end);
        SetDirection(textDirection);
    }

    internal void SetStartColor(ColorValue value)
    {
        startColor = value;
    }
    internal void SetEndColor(ColorValue value)
    {
        endColor = value;
    }
    internal void SetDirection(TextDirection value)
    {
        direction = value;
    }
}
