/*
 * PageTreeNode: the root of the page tree a DocumentSession keeps in its pageTree field. No member of
 * it is called in this code, so it holds nothing yet.
 */
internal sealed class PageTreeNode
{
}
