/// <summary>
/// Holds a name, a start and a length, each stored exactly as given.
/// </summary>
internal sealed class NamedRange
{
	internal NamedRange(string name, int start, int length)
	{
		this.name = name;
		this.start = start;
		this.length = length;
	}

	internal string name;

	internal int start;

	internal int length;
}
