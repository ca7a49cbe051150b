internal sealed partial class GradientBrush2 : ColumnSpecBase {
    private float[] positions;
    private ColorValue startColor;
    private ColorValue endColor;

    private bool isExtended;

    private object[] stops;

    private float angle;

    private PropertyBag properties = new PropertyBag();

    /// <summary>
    /// Defaults come from InitializeDefaults, and the property bag is already created by then
    /// because field initialisers run first.
    /// </summary>
    public GradientBrush2() {
        InitializeDefaults();
    }
}
