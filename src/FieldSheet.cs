/*
 * Passes its arguments to the base constructor, then creates an empty catalog list before calling
 * Initialize.
 */
using System.Collections.Generic;

internal sealed class FieldSheet : ActionBase
{
	private readonly IList<Catalog> catalogs;

	internal FieldSheet(LayoutBlockBase owner, int position, int[] values)
		: base(owner, position, values)
	{
		catalogs = new List<Catalog>();
		Initialize();
	}
}
