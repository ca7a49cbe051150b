/*
 * Immutable item that ties an index and a Rect bounds value to a string, all fixed at
 * construction.
 */
using System;

internal sealed class PositionedItem2
{
    internal readonly int Index;

    internal readonly Rect Bounds;

    internal readonly string Text;

    internal PositionedItem2(int index, Rect bounds, string text)
    {
        this.Index = index;
        this.Bounds = bounds;
        this.Text = text;
    }
}
