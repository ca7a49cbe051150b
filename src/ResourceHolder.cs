/// <summary>
/// Resource wrapper that holds a single ColorValue given at construction.
/// </summary>
internal sealed class ResourceHolder : ColorSourceBase
{
	private ColorValue value;

	public ResourceHolder(ColorValue matrix)
	{
		value = matrix;
	}
}
