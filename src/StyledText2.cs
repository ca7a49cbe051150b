/// <summary>
/// Holds a run of text with its styling and rendering state, linked to a parent of the same type
/// and to resource loaders, a shaper, a layout, metrics and a renderer. The constructor leaves
/// every field at its default, with origin at FloatPoint.Empty.
/// </summary>
internal class StyledText2 : ResourceLoader {
    private StyledText2 parent;
    private ResourceLoader loader;

    private ValueList values;

    private NodeValue value;

    private ImageSurface surface;

    private TextShaper shaper;

    private ResourceLoader fallbackLoader;

    private Layout layout = new Layout();

    private FloatPoint origin = FloatPoint.Empty;

    private float fontSize;
    private bool isBold;
    private bool isItalic;
    private bool isUnderline;

    private TextMetrics metrics;

    private RenderOptions4 options;

    private SurfaceRenderer renderer;

    private string[] fontNames;

    private string text;

    public StyledText2() { }
}
