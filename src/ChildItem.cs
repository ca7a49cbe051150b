/*
 * ChildItem: one entry of the children list of an ObjectWriter. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class ChildItem
{
}
