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

    /// <summary>
    /// Sets all four edges to the value.
    /// </summary>
    internal void SetAll(float value) {
        left = value;
        top = value;
        right = value;
        bottom = value;
    }

    internal float GetLeft() {
        return left;
    }

    internal float GetTop() {
        return top;
    }

    internal float GetRight() {
        return right;
    }

    internal float GetBottom() {
        return bottom;
    }

    internal void SetLeft(float value) {
        left = value;
    }

    internal void SetTop(float value) {
        top = value;
    }

    internal void SetRight(float value) {
        right = value;
    }

    internal void SetBottom(float value) {
        bottom = value;
    }

    /// <summary>
    /// A copy with the same four edges.
    /// </summary>
    public object Clone() {
        return MemberwiseClone();
    }
}
