/// <summary>
/// Wraps a single int count.
/// </summary>
internal struct Counter
{
	public int count;
}
