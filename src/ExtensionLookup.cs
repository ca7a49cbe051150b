/*
 * Extension lookup of a positioning table: starts with an empty child list and visits its
 * subtables (ReadSubtables) after the base constructor runs.
 */
using System.Collections.Generic;

internal sealed class ExtensionLookup : LayoutLookupBase
{
	private IList<LayoutLookupBase> children = new List<LayoutLookupBase>();

	internal ExtensionLookup(ListHost host, int index, int[] indices) : base(host, index, indices)
	{
		ReadSubtables();
	}
}
