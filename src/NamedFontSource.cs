/// <summary>
/// Sortable item pairing a rectangle with a font name.
/// </summary>
internal sealed class NamedFontSource : SortableItem
{
	private Rect bounds;

	private string name;

	public NamedFontSource(Rect rect, string fontName)
	{
		bounds = rect;
		name = fontName;
	}
}
