/// <summary>
/// Bounds with an added Size coordinate, which is printed after the base text.
/// </summary>
internal sealed class PositionedBox : IntBoxBase
{
	public Coordinate Size;

	public PositionedBox()
	{
		Size = new Coordinate();
	}

	public PositionedBox(int first, int second)
	{
		// The arguments go to Coordinate in swapped order, second then first.
		Size = new Coordinate(second, first);
	}

	public override string ToString()
	{
		return base.ToString() + StringLookup.sfz(-1029228671) + Size?.ToString();
	}
}
