/// <summary>
/// Holds an array of ResourceItem entries.
/// </summary>
internal sealed class ResourceList
{
	private ResourceItem[] items;
}
