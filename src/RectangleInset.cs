internal sealed partial class RectangleInset : IDuplicable {
    private float left;
    private float top;
    private float right;
    private float bottom;

    /// <summary>
    /// Left, top, right and bottom all start at zero through SetAll.
    /// </summary>
    public RectangleInset() {
        SetAll(0f);
    }
}
