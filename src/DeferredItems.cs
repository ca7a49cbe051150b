/*
 * LayoutLookupBase subclass that passes host, index and offsets on, then creates an empty MappingTables list
 * before its final call.
 */
using System.Collections.Generic;

internal sealed class DeferredItems : LayoutLookupBase
{
	private readonly IList<MappingTables> tables;

	internal DeferredItems(ListHost host, int index, int[] offsets)
		: base(host, index, offsets)
	{
		tables = new List<MappingTables>();
		ReadSubtables();
	}
}
