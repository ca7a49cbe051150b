/*
 * Extension lookup of a positioning table: starts with an empty child list and visits its
 * subtables (__nd51732bfe59719ae65726002) after the base constructor runs.
 */
using System.Collections.Generic;

internal sealed class NodeGroup2 : bdv
{
	private IList<bdv> children = new List<bdv>();

	internal NodeGroup2(ListHost host, int index, int[] indices) : base(host, index, indices)
	{
		__nd51732bfe59719ae65726002();
	}
}
