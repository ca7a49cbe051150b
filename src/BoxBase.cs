/*
 * BoxBase: base of the boxes linked into a two-way tree (LayoutBox, TreeNode); each subclass holds
 * its own parent, child and sibling links.
 */
internal abstract class BoxBase
{
}
