/*
 * NodeEventArgs: data of a node event (NodeEventHandler); no member is read.
 */
using System;

internal sealed class NodeEventArgs : EventArgs
{
}
