/*
 * DocumentEventArgs: the data passed to a DocumentEventHandler (the event itself is the news; no
 * further data is carried).
 */
using System;

/// <summary>
/// Arguments of a document event.
/// </summary>
internal class DocumentEventArgs : EventArgs
{
}
