/*
 * SortableItemBase: base of the sortable items (SortableItem2), which hold their own sort key.
 */
internal abstract class SortableItemBase
{
}
