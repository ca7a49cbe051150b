/*
 * Event data that carries an index and a dff item. The constructor sets only these two, leaving
 * the flags, factor and index array at their defaults.
 */
#pragma warning disable CS1591

using System;

internal sealed class ChangeEventArgs : System.EventArgs
{
    private int index;
    private dff item;
    private int[] indices;
    private bool isHandled;
    private bool isCancelled;
    private bool isChanged;
    private float factor;
    private bool isPending;
    internal bool IsSelected;
    internal ChangeEventArgs(int index, dff item)
    {
        this.index = index;
        this.item = item;
    }
}
