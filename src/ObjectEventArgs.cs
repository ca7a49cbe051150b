/*
 * Event data of the object event handler (no data is read from it).
 */

/// <summary>
/// Event data of the object event handler.
/// </summary>
internal sealed class ObjectEventArgs : System.EventArgs
{
}
