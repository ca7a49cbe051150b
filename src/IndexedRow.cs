/// <summary>
/// A dlq built from a font and a node that also stores a row index.
/// </summary>
internal sealed class IndexedRow : dlq
{
	private int index;

	public IndexedRow(FontBase font, BrushBase node, int rowIndex)
		: base(font, node)
	{
		index = rowIndex;
	}
}
