/*
 * Action whose block, index and values go to the base constructor. The int-to-int-array dictionary
 * is created before the setup call runs.
 */
using System.Collections.Generic;

internal sealed class CachedMapping : ActionBase
{
	private IDictionary<int, int[]> entries;

	/// <summary>
	/// <b>Initializes a new instance of the CachedMapping class.</b>
	/// </summary>
	internal CachedMapping(LayoutBlockBase block, int index, int[] values)
	: base(block, index, values)
	{
		entries = new Dictionary<int, int[]>();
		__nac85766a6a46faa272d32d09();
	}
}
