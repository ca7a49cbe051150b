/// <summary>
/// Passes font and node to dlq and keeps its own index.
/// </summary>
internal sealed class TileView : dlq {
    private int index;
    public TileView(FontBase font, BrushBase node, int index) : base(font, node) {
        this.index = index;
    }
}
