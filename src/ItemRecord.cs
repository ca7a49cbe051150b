/*
 * ItemRecord: the item compared by the cached Comparison of DisposableWriter. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class ItemRecord
{
}
