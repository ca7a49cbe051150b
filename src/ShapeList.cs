/*
 * A LayoutLookupBase built from a ListHost, an index and values. It creates an empty MappingTables list and
 * then calls ReadSubtables.
 */
using System.Collections.Generic;

internal sealed class ShapeList : LayoutLookupBase
{
   private readonly IList<MappingTables> tables = null;
   internal ShapeList(ListHost host, int index, int[] values)
      : base(host, index, values)
   {
      // The list is created before the call, so it is in place when the call runs.
      tables = new List<MappingTables>();
      ReadSubtables();
   }
}
