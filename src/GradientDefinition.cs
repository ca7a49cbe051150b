internal sealed partial class GradientDefinition : ColumnSpecBase {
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
    public GradientDefinition() {
        InitializeDefaults();
    }

    /// <summary>
    /// A new gradient runs from black at 0 to white at 1, horizontally, without extending past
    /// its ends.
    /// </summary>
    private void InitializeDefaults() {
        positions = new float[] { 0f, 1f };
        startColor = new ColorValue(0, 0, 0);
        endColor = new ColorValue(255, 255, 255);
        stops = new object[] { startColor, endColor };
        angle = 0f;
        isExtended = false;
    }
}
