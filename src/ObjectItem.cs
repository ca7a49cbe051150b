/*
 * ObjectItem: the element type of EntryBuilder's items list. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class ObjectItem
{
}
