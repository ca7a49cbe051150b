/*
 * List-host node that keeps its slots in a dictionary keyed by integer, created empty per
 * instance, and runs one setup step once the base constructor has stored the host, index and index
 * array.
 */
using System.Collections.Generic;

internal sealed class SlotTable : LayoutLookupBase
{
	private Dictionary<int, AnchorPoint> slots = new Dictionary<int, AnchorPoint>();

	/// <summary>
	/// Initializes a new instance of the SlotTable class.
	/// </summary>
	/// <param name="host">The list host.</param>
	/// <param name="index">The index.</param>
	/// <param name="indexes">The indexes.</param>
	internal SlotTable(ListHost host, int index, int[] indexes) : base(host, index, indexes)
	{
		ReadSubtables();
	}
}
