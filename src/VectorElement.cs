internal sealed partial class VectorElement : ColumnSpecBase {
    /// <summary>
    /// Created by its initialiser before the constructor body runs.
    /// </summary>
    private PropertyBag properties = new PropertyBag();

    private ActionSetup action;
    private PathBuilder pathBuilder;

    private float[] dashPattern;

    private StrokeStyle strokeStyle;

    private PathData pathData;
    private Projection3D pageStyle;

    private TransformMatrix transform;

    private float lineWidth;

    private bool isClosed;

    private string id;
    private string title;
    private string style;

    /// <summary>
    /// InitializeDefaults runs before pathData and pathBuilder are created, so those two fields are
    /// still null while it runs.
    /// </summary>
    public VectorElement() {
        InitializeDefaults();
        pathData = new PathData();
        pathBuilder = new PathBuilder();
    }

    /// <summary>
    /// Defaults of a new element: an open path stroked solid, one point wide, no transform, empty
    /// id, title and style.
    /// </summary>
    private void InitializeDefaults() {
        lineWidth = 1f;
        dashPattern = null;
        isClosed = false;
        transform = null;
        id = string.Empty;
        title = string.Empty;
        style = string.Empty;
    }
}
