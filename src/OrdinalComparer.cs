/*
 * Compares strings by ordinal character codes, for both the generic and the non-generic comparer
 * interfaces.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class OrdinalComparer : IComparer<string>, IComparer
{
    public int Compare(object first, object second)
    {
        string left = first as string;
        string right = second as string;
        // If either argument is null or is not a string, the result is 0, so such values count as
        // equal to anything.
        if (left != null && right != null)
        {
            return string.CompareOrdinal(left, right);
        }
        return 0;
    }
    public int Compare(string first, string second)
    {
        // A null on either side returns 0 rather than ordering nulls first.
        if (first == null || second == null)
        {
            return 0;
        }
        return string.CompareOrdinal(first, second);
    }
}
