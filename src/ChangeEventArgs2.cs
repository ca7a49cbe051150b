/*
 * ChangeEventArgs2: the event data of the changed event of NotifyingModel. No member of it is
 * called in this code, so it holds nothing yet.
 */
using System;

internal sealed class ChangeEventArgs2 : EventArgs
{
}
