internal sealed partial class GradientStop
{
    private Vector2D2 point;
    private byte flag;
    private byte state;

    public GradientStop(byte fl)
    {
        AppearanceOptedData(fl);
    }

    /// <summary>
    /// Applies the flag through the one-argument constructor first, then the point built from both
    /// coordinates.
    /// </summary>
    public GradientStop(double tp, double lt, byte fl) : this(fl)
    {
        AppearanceOptedData(new Vector2D2(tp, lt));
    }

    /// <summary>
    /// Sets the flag of this stop.
    /// </summary>
    private void AppearanceOptedData(byte fl)
    {
        flag = fl;
    }

    /// <summary>
    /// Sets the point of this stop.
    /// </summary>
    private void AppearanceOptedData(Vector2D2 p)
    {
        point = p;
    }
}
