/// <summary>
/// Positioned item in a view that stores entry text and a separate target rectangle.
/// </summary>
internal sealed class CustomEntry : PositionedItem
{
	private string text;

	private Rect targetBounds;

	internal CustomEntry(ViewHost view, Rect bounds, string entryText, Rect target)
		: base(view, bounds)
	{
		text = entryText;
		targetBounds = target;
	}
}
