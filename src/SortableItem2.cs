/// <summary>
/// Sortable item keyed by a 16-bit sort key.
/// </summary>
internal sealed class SortableItem2 : SortableItemBase
{
	private ushort sortKey;
}
