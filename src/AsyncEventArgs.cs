/*
 * Event data of the asynchronous event handler (no data is read from it).
 */

/// <summary>
/// Event data of the asynchronous event handler.
/// </summary>
internal sealed class AsyncEventArgs : System.EventArgs
{
}
