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
    /// Sets the same inset on all four sides.
    /// </summary>
    internal void SetAll(float value) {
        left = top = right = bottom = value;
    }

    internal float GetLeft() {
        return left;
    }

    internal void SetLeft(float value) {
        left = value;
    }

    internal float GetTop() {
        return top;
    }

    internal void SetTop(float value) {
        top = value;
    }

    internal float GetRight() {
        return right;
    }

    internal void SetRight(float value) {
        right = value;
    }

    internal float GetBottom() {
        return bottom;
    }

    internal void SetBottom(float value) {
        bottom = value;
    }

    /// <summary>
    /// A new inset with the same four values.
    /// </summary>
    public object Clone() {
        return MemberwiseClone();
    }
}
