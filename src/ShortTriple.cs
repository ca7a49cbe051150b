/// <summary>
/// Plain value holder for three signed 16-bit integers, copied whole on assignment.
/// </summary>
internal struct ShortTriple
{
	public short first;

	public short second;

	public short third;
}
