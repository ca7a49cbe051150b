/// <summary>
/// Range held as minimum and maximum Vector2D2 values.
/// </summary>
internal sealed class ValueRange
{
	private Vector2D2 minimum;

	private Vector2D2 maximum;
}
