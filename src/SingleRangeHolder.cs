/// <summary>
/// Range that holds a single Vector2D2 value.
/// </summary>
internal sealed class SingleRangeHolder : RangeBase
{
	private Vector2D2 rangeValue;
}
