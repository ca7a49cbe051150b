/// <summary>
/// Holds the state flags and helpers of a session; all flags start false and loadState starts at
/// LoadState.None.
/// </summary>
internal sealed class Session2 : ColumnSpecBase {
    private bool isInitialized;
    private bool isModified;
    private bool isReadOnly;
    private bool isLoading;
    private bool isClosing;
    private bool isDisposed;
    private PageMode pageMode;
    private ProjectModel projectModel;
    private AnnotationBuilder annotationBuilder;
    private ViewState viewState;
    /// <summary>
    /// Created per instance by the field initializer, so every session has its own bag whichever
    /// constructor runs.
    /// </summary>
    private PropertyBag properties = new PropertyBag();
    private LoadState loadState = LoadState.None;

    /// <summary>
    /// Leaves annotationBuilder null; only the other constructor sets it.
    /// </summary>
    internal Session2() {
    }

    /// <summary>
    /// Requires a builder and throws ArgumentNullException for null, so sessions built this way
    /// always have an annotation builder.
    /// </summary>
    internal Session2(AnnotationBuilder builder) {
        if (builder == null) {
            throw new System.ArgumentNullException(StringLookup.Get(-1029569946));
        }
        annotationBuilder = builder;
    }
}
