/// <summary>
/// Immutable record of a rectangle, a name and an index that defaults to 0.
/// </summary>
internal sealed class ElementDescriptor
{
	private readonly Rect bounds;

	private readonly string name;

	private readonly int index;

	public ElementDescriptor(Rect bounds, string name, int index = 0)
	{
		this.bounds = bounds;
		this.name = name;
		this.index = index;
	}
}
