/*
 * An action built from a layout block, an index and values. It creates an empty Catalog list and
 * then calls __nac85766a6a46faa272d32d09.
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
      __nac85766a6a46faa272d32d09();
   }
}
