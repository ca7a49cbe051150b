/*
 * Base of the items that ItemComparer orders (NamedFontSource, ScaleOperation, ShapeStyle2,
 * WrappedItem): each carries a primary key, sorted ascending, and a secondary key, sorted
 * descending.
 */
internal abstract class SortableItem
{
	private float primaryKey;

	private float secondaryKey;

	/// <summary>The key compared first (ascending).</summary>
	internal float GetPrimaryKey()
	{
		return primaryKey;
	}

	/// <summary>The key compared last (descending).</summary>
	internal float GetSecondaryKey()
	{
		return secondaryKey;
	}
}
