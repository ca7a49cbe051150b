/// <summary>
/// Passes font and node to ViewBase2 and keeps its own index.
/// </summary>
internal sealed class TileView : ViewBase2 {
    private int index;
    public TileView(FontBase font, LayoutNode node, int index) : base(font, node) {
        this.index = index;
    }
}
