/// <summary>
/// Tree node linked to its parent, first and last child and both siblings, with two device contexts
/// and an index.
/// </summary>
internal sealed class TreeNode : BoxBase
{
	private TreeNode parent;

	private TreeNode firstChild;

	private TreeNode lastChild;

	private TreeNode previousSibling;

	private TreeNode nextSibling;

	public DeviceContextBase leftResource;

	public DeviceContextBase rightResource;

	public int nodeIndex;
}
