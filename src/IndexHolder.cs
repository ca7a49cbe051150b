/// <summary>
/// Boxes one int in a class so several users can share one index they can change.
/// </summary>
internal sealed class IndexHolder
{
	internal int index;

	internal IndexHolder(int value)
	{
		index = value;
	}
}
