/*
 * Orders SortItem values by their position, and accepts only OffsetRange instances.
 */
using System;
using System.Collections.Generic;

internal sealed class OrderComparer : IComparer<SortItem>
{
    public int Compare(SortItem left, SortItem right)
    {
        // Any other type, including null, throws InvalidOperationException, because null fails the
        // type test.
        if (!(left is OffsetRange) || !(right is OffsetRange))
        {
            throw new InvalidOperationException();
        }
        OffsetRange first = (OffsetRange)left;
        OffsetRange second = (OffsetRange)right;
        // Equal positions return 0. List.Sort is not stable, so items with the same position may
        // come out in any order.
        if (first.GetPosition() == second.GetPosition())
        {
            return 0;
        }
        if (first.GetPosition() < second.GetPosition())
        {
            return -1;
        }
        return 1;
    }
}
