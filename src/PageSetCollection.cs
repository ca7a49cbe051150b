/*
 * Indexed child that keeps a list of gradient stop arrays.
 */
using System.Collections.Generic;

internal sealed class PageSetCollection : IndexedChild
{
	private List<GradientStop[]> stopSets;

	/// <summary>
	/// An entry of the table at the given index, with no point sets yet.
	/// </summary>
	internal PageSetCollection(HuffmanNode node, ushort index)
		: base(node, index)
	{
		stopSets = new List<GradientStop[]>();
	}
}
