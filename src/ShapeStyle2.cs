/// <summary>
/// Sortable item that stores a size, a dbk style, a bounding rectangle and an enabled flag, all
/// given at construction.
/// </summary>
internal sealed class ShapeStyle2 : SortableItem
{
	public ShapeStyle2(float size, dbk style, Rect bounds, bool enabled)
	{
		this.size = size;
		this.style = style;
		this.bounds = bounds;
		this.enabled = enabled;
	}

	private float size;

	private dbk style;

	private Rect bounds;

	private bool enabled;
}
