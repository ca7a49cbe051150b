/*
 * Passes owner, position and values to the base, creates an empty mapping list, then calls
 * Initialize.
 */
using System.Collections.Generic;

internal sealed class ItemSheet : LayoutLookupBase
{
	private readonly IList<MappingTables> mappings;

	internal ItemSheet(ListHost owner, int position, int[] values)
		: base(owner, position, values)
	{
		mappings = new List<MappingTables>();
		ReadSubtables();
	}
}
