/*
 * RenderOptions3 (moved unchanged out of Source.cs, which is not compiled yet).
 */
internal sealed class RenderOptions3 {
    private Rect bounds;
    /// <summary>
    /// Every instance gets a new key from NodeKey.Create, even when the second constructor then
    /// replaces it with the given key, because field initializers run before the constructor body.
    /// </summary>
    private NodeKey key = NodeKey.Create();
    private FormXObject contentStream;
    internal bool IsEnabled;
    internal bool IsVisible;
    internal bool IsLocked;
    internal PageSession Session;
    internal bool IsCached;
    private bool isDirty;
    private bool isClipped;
    internal bool IsOpaque;
    /// <summary>
    /// Starts as Rect.Empty until clip bounds are assigned.
    /// </summary>
    internal Rect ClipBounds = Rect.Empty;

    public RenderOptions3(Rect bounds) {
        this.bounds = bounds;
    }

    public RenderOptions3(Rect bounds, NodeKey key) {
        this.bounds = bounds;
        this.key = key;
    }
}
