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
		Objects = new Dictionary<int, edp>();
		Segments = new Dictionary<int, crt[]>();
		SegmentLists = new Dictionary<int, IList<crt[]>>();
	}

	internal IDictionary<int, edp> Objects;

	internal IDictionary<int, crt[]> Segments;

	internal IDictionary<int, IList<crt[]>> SegmentLists;
}
