/// <summary>
/// Holds a run of text with its styling and rendering state, linked to a parent of the same type
/// and to resource loaders, a shaper, a layout, metrics and a renderer. The constructor leaves
/// every field at its default, with origin at FloatPoint.Empty.
/// </summary>
internal class PatternColorSpace : ResourceLoader {
    private PatternColorSpace parent;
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

    private TilingPattern options;

    private SurfaceRenderer renderer;

    private string[] fontNames;

    private string text;

    public PatternColorSpace() { }

    /// <summary>
    /// A pattern gives no colour from samples of its own: the colour comes from the underlying
    /// space when there is one (an uncoloured pattern), otherwise it is empty.
    /// </summary>
    internal override NodeKey Load(byte[] data, int length) {
        return loader == null ? NodeKey.Empty : loader.Load(data, length);
    }

    /// <summary>
    /// The colour the operands give: the components before the pattern name, read in the
    /// underlying space; empty for a coloured pattern (no underlying space).
    /// </summary>
    internal override NodeKey Load(string[] names) {
        if (loader == null || names.Length < 2) {
            return NodeKey.Empty;
        }
        string[] components = new string[names.Length - 1];
        System.Array.Copy(names, components, components.Length);
        return loader.Load(components);
    }

    /// <summary>
    /// The brush the operands select: the object the store holds under the pattern name (the last
    /// operand) when it is a brush, otherwise a solid brush of the operands' colour.
    /// </summary>
    internal override BrushBase Load(string[] names, NamedObjectStore store) {
        if (names.Length > 0 && store != null && store.Handlers.TryGetValue(names[names.Length - 1], out object named) && named is BrushBase brush) {
            return brush;
        }
        return new SolidColorBrush((ColorValue)Load(names));
    }
}
