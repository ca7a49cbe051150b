/// <summary>
/// Point with unsigned 16-bit x and y.
/// </summary>
internal struct PointUShort
{
	public ushort pointX;

	public ushort pointY;
}
