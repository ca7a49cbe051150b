/*
 * SortItem: an item ordered by its position (OrderComparer), base of OffsetRange. A copy takes the
 * position of its source; two items are equal when they are of the same type at the same position.
 */
internal class SortItem
{
	private int position;

	internal SortItem(SortItem source)
	{
		position = source.position;
	}

	internal int GetPosition()
	{
		return position;
	}

	public override bool Equals(object obj)
	{
		SortItem other = obj as SortItem;
		return other != null && other.GetType() == GetType() && other.position == position;
	}

	public override int GetHashCode()
	{
		return position;
	}

	/// <summary>
	/// An item at the given position (a glyph run's glyph id).
	/// </summary>
	internal SortItem(int position)
	{
		this.position = position;
	}
}
