/*
 * Three int-keyed dictionaries, all created empty by the constructor: objects, arrays of segments,
 * and lists of segment arrays. They are exposed as fields for callers to fill.
 */
using System.Collections.Generic;

internal sealed class MappingTables
{
	/// <summary>
	/// <b>Initializes a new instance of the MappingTables class.</b>
	/// </summary>
	internal MappingTables()
	{
		Objects = new Dictionary<int, MarkRecord>();
		Segments = new Dictionary<int, AnchorPoint[]>();
		SegmentLists = new Dictionary<int, IList<AnchorPoint[]>>();
	}

	internal IDictionary<int, MarkRecord> Objects;

	internal IDictionary<int, AnchorPoint[]> Segments;

	internal IDictionary<int, IList<AnchorPoint[]>> SegmentLists;
}
