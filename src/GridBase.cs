/*
 * Passes the layout data to the base, creates an empty row list, then runs
 * __nac85766a6a46faa272d32d09 once that list exists.
 */
using System.Collections.Generic;

#pragma warning disable
internal class GridBase : ActionBase
{
	protected internal IList<ItemSourceBase> rowList;

	protected internal GridBase(LayoutBlockBase block, int index, int[] values)
		: base(block, index, values)
	{
		rowList = new List<ItemSourceBase>();
		__nac85766a6a46faa272d32d09();
	}
}
