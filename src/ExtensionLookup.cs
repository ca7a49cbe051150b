/*
 * Extension lookup of a positioning table: starts with an empty child list and visits its
 * subtables (__nd51732bfe59719ae65726002) after the base constructor runs.
 */
using System.Collections.Generic;

internal sealed class ExtensionLookup : LayoutLookupBase
{
	private IList<LayoutLookupBase> children = new List<LayoutLookupBase>();

	internal ExtensionLookup(ListHost host, int index, int[] indices) : base(host, index, indices)
	{
		__nd51732bfe59719ae65726002();
	}
}
