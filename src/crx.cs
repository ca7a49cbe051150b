/*
 * crx: an entry that EntryComparer orders by its position, xjd().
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
	internal int xjd()
	{
		return position;
	}
}
