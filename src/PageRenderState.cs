/// <summary>
/// Duplicable page state holding header and footer layout nodes, a background fill, a font and
/// margins.
/// </summary>
internal abstract class PageRenderState : IDuplicable
{
	private BrushBase headerNode;

	private BrushBase footerNode;

	private ColorFill background;

	private FontBase font;

	private Thickness margins;

	/// <summary>
	/// A copy with its own header and footer nodes, fill and font; the margins are shared.
	/// </summary>
	public object Clone()
	{
		PageRenderState copy = (PageRenderState)MemberwiseClone();
		copy.headerNode = headerNode?.Clone();
		copy.footerNode = footerNode?.Clone();
		copy.background = (ColorFill)background?.Clone();
		copy.font = font?.Clone();
		return copy;
	}
}
