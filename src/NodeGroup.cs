/*
 * Action node that keeps its own list of child actions and runs one setup step after the base
 * constructor has taken the block, index and index array.
 */
using System.Collections.Generic;

internal sealed class NodeGroup : ActionBase
{
	private IList<ActionBase> children = new List<ActionBase>();

	/// <summary>
	/// Initializes a new instance of the NodeGroup class.
	/// </summary>
	/// <param name="block">The layout block.</param>
	/// <param name="index">The index.</param>
	/// <param name="indexes">The indexes.</param>
	internal NodeGroup(LayoutBlockBase block, int index, int[] indexes) : base(block, index, indexes)
	{
		__nac85766a6a46faa272d32d09();
	}
}
