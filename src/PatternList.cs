/*
 * PatternList: a mark-to-base attachment lookup (positioning type 4), built from a layout block, an
 * index and values. It creates an empty Catalog list (one per subtable) and then calls
 * ReadSubtables; a mark attaches to the base before it.
 */
using System.Collections.Generic;

internal sealed class PatternList : ActionBase
{
   private readonly IList<Catalog> catalogs = null;
   internal PatternList(LayoutBlockBase block, int index, int[] values)
      : base(block, index, values)
   {
      // The list is created before the call, so it already exists when the call runs.
      catalogs = new List<Catalog>();
      ReadSubtables();
   }

   protected override void ReadSubtable(int offset)
   {
      catalogs.Add(ReadMarks(offset));
   }

   internal override bool TryAccept(SegmentList segments)
   {
      return AcceptMark(segments, catalogs);
   }

   internal override void Apply(int index)
   {
      AttachMark(index);
   }
}
