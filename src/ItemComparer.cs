/*
 * Orders SortableItem objects for a non-generic sort. Items are compared first by one numeric key
 * in ascending order, then ShapeStyle2 items are placed ahead of other items, and then a second
 * key is compared in descending order.
 */
using System;
using System.Collections;

internal sealed class ItemComparer : IComparer
{
  public int Compare(object x, object y)
  {
    // Any argument that is not a SortableItem, null included, throws instead of comparing.
    if (!(x is SortableItem first) || !(y is SortableItem second))
      throw new Exception(StringLookup.sfz(-1029333885));
    if (first.__n818aaec3859234199d04a136() != second.__n818aaec3859234199d04a136())
      return (int) (first.__n818aaec3859234199d04a136() - second.__n818aaec3859234199d04a136());
    if (first is ShapeStyle2 && !(second is ShapeStyle2))
      return -1;
    if (second is ShapeStyle2 && !(first is ShapeStyle2))
      return 1;
    if (first is ShapeStyle2 && second is ShapeStyle2)
      return first.__n8ff8d1fcebf23b4f84c31980() != second.__n8ff8d1fcebf23b4f84c31980() ? (int) -(first.__n8ff8d1fcebf23b4f84c31980() - second.__n8ff8d1fcebf23b4f84c31980()) : 0;
    // The difference is negated, so the higher second key sorts first: keys 5 and 2 give -(5 - 2)
    // = -3, placing the first item ahead.
    return first.__n8ff8d1fcebf23b4f84c31980() != second.__n8ff8d1fcebf23b4f84c31980() ? (int) -(first.__n8ff8d1fcebf23b4f84c31980() - second.__n8ff8d1fcebf23b4f84c31980()) : 0;
  }
}
