internal sealed partial class Animation3D : ColumnSpecBase {
    private ImageSource source;
    private int index;
    private float scale;

    private PropertyBag properties = new PropertyBag();

    public Animation3D() {
        InitializeDefaults();
    }

    /// <summary>
    /// InitializeDefaults runs through the parameterless constructor before the image is stored, so
    /// the defaults never overwrite it.
    /// </summary>
    public Animation3D(ImageSource image) : this() {
        source = image;
    }

    /// <summary>
    /// Starts at the first image, unscaled.
    /// </summary>
    private void InitializeDefaults() {
        index = 0;
        scale = 1f;
    }
}
