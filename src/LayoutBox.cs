internal sealed partial class LayoutBox : BoxBase {
    /// <summary>
    /// The links make a two-way tree: each box points to its parent, its first and last child, and
    /// its neighbours on either side, so all of them must be updated together when boxes are
    /// inserted or removed.
    /// </summary>
    public LayoutBox Parent;
    public LayoutBox FirstChild;
    public LayoutBox NextSibling;
    public LayoutBox PreviousSibling;
    public LayoutBox LastChild;
    public DrawingSurface StartAnchor;
    public DrawingSurface EndAnchor;
    /// <summary>
    /// Starts at -1 unless set later.
    /// </summary>
    public float Priority = -1f;
    public float Weight;

    public LayoutBox() {
    }

    /// <summary>
    /// Passes position, size, kind and the opening and closing drawing primitives to the base
    /// class, then runs Initialize once that base state is in place.
    /// </summary>
    internal LayoutBox(int x, int y, int width, int height, int kind, DrawingPrimitive[] openPrimitives, DrawingPrimitive[] closePrimitives) : base(x, y, width, height, kind, openPrimitives, closePrimitives) {
        Initialize();
    }

    /// <summary>
    /// Divides a box that has levels left into four children, linked in order: the low-low part
    /// (which divides again, one level less), then high-low, low-high and high-high (which do
    /// not). A low part takes the samples at even grid positions, so on an odd origin it is the
    /// smaller half.
    /// </summary>
    private void Initialize() {
        if (Kind <= 0) {
            return;
        }
        int lowX = (X + 1) / 2, highX = X / 2, lowY = (Y + 1) / 2, highY = Y / 2;
        int lowWidth = (X + Width + 1) / 2 - lowX, lowHeight = (Y + Height + 1) / 2 - lowY;
        LayoutBox[] parts = {
            new LayoutBox(lowX, lowY, lowWidth, lowHeight, Kind - 1, OpenPrimitives, ClosePrimitives),
            new LayoutBox(highX, lowY, Width - lowWidth, lowHeight, 0, OpenPrimitives, ClosePrimitives),
            new LayoutBox(lowX, highY, lowWidth, Height - lowHeight, 0, OpenPrimitives, ClosePrimitives),
            new LayoutBox(highX, highY, Width - lowWidth, Height - lowHeight, 0, OpenPrimitives, ClosePrimitives)
        };
        for (int i = 0; i < parts.Length; i++) {
            parts[i].Parent = this;
            parts[i].PreviousSibling = i > 0 ? parts[i - 1] : null;
            parts[i].NextSibling = i < parts.Length - 1 ? parts[i + 1] : null;
        }
        FirstChild = parts[0];
        LastChild = parts[parts.Length - 1];
    }
}
