/*
 * Event arguments carrying a start index and an item count.
 */
using System;

internal sealed class IndexRangeEventArgs : EventArgs
{
    private string[] names;
    private int index;
    private int count;
    internal IndexRangeEventArgs(int startIndex, int itemCount)
    {
        // Only the start index is checked. The count is stored without a range check.
        if (startIndex < 0)
        {
            throw new ArgumentOutOfRangeException(StringLookup.Get(-1029502686));
        }
        index = startIndex;
        count = itemCount;
    }
}
