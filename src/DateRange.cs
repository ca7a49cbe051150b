/// <summary>
/// Range with start and end Vector2D2 values.
/// </summary>
internal sealed class DateRange : RangeBase
{
	private Vector2D2 rangeStart;

	private Vector2D2 rangeEnd;
}
