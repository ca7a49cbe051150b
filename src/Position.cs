internal sealed partial class Position {
    private int x;
    private int y;

    /// <summary>
    /// Sets Y before X, and both end at zero.
    /// </summary>
    public Position() {
        SetY(0);
        SetX(0);
    }

    public Position(int left, int top) {
        SetX(left);
        SetY(top);
    }

    internal void SetX(int value) {
        x = value;
    }

    internal void SetY(int value) {
        y = value;
    }
}
