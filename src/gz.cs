/*
 * gz: a layout that owns lists of layout items (ItemList, ItemEnumerable) and of element layouts
 * (ElementLayoutList); those lists only keep a reference to it.
 */
internal sealed class gz
{
}
