/*
 * Starts with an empty child list and calls Initialize after the base constructor runs.
 */
using System.Collections.Generic;

internal sealed class NodeGroup2 : LayoutNode
{
	private IList<LayoutNode> children = new List<LayoutNode>();

	internal NodeGroup2(ListHost host, int index, int[] indices) : base(host, index, indices)
	{
		Initialize();
	}
}
