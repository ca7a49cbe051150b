/// <summary>
/// Pairs a ViewHost with a rectangle; the offset starts at zero.
/// </summary>
internal class PositionedItem
{
	private ViewHost host;

	private Rect bounds;

	private double offset;

	public PositionedItem(ViewHost c, Rect x)
	{
		host = c;
		bounds = x;
	}
}
