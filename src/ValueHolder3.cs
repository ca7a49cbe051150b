/// <summary>
/// Wraps a single Rect2 reference.
/// </summary>
internal struct ValueHolder3
{
	public Rect2 valueRef;
}
