/*
 * crx: an entry that EntryComparer orders by its position, GetPosition().
 */
internal sealed class crx : edq
{
	private readonly int position;

	internal crx(int position)
	{
		this.position = position;
	}

	/// <summary>
	/// The position the entries are ordered by.
	/// </summary>
	internal int GetPosition()
	{
		return position;
	}
}
