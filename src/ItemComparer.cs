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
    if (first.GetPrimaryKey() != second.GetPrimaryKey())
      return (int) (first.GetPrimaryKey() - second.GetPrimaryKey());
    if (first is ShapeStyle2 && !(second is ShapeStyle2))
      return -1;
    if (second is ShapeStyle2 && !(first is ShapeStyle2))
      return 1;
    // Two ShapeStyle2 items, like two other items, are ordered by the second key. The difference
    // is negated, so the higher second key sorts first: keys 5 and 2 give -(5 - 2) = -3, placing
    // the first item ahead.
    return first.GetSecondaryKey() != second.GetSecondaryKey() ? (int) -(first.GetSecondaryKey() - second.GetSecondaryKey()) : 0;
  }
}
