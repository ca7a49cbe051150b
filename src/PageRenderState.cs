/// <summary>
/// Duplicable page state holding header and footer layout nodes, a background fill, a font and
/// margins.
/// </summary>
internal abstract class PageRenderState : IDuplicable
{
	private LayoutNode headerNode;

	private LayoutNode footerNode;

	private ColorFill background;

	private FontBase font;

	private Thickness margins;
}
