/// <summary>
/// Pair of 64-bit start and end positions.
/// </summary>
internal struct LongRange
{
	public long start;

	public long end;
}
