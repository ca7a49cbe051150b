/*
 * SelectionChangedEventArgs: the event data passed to a SelectionChangedHandler. No member of it
 * is read in this code, so it adds nothing to EventArgs yet.
 */
using System;

internal sealed class SelectionChangedEventArgs : EventArgs
{
}
