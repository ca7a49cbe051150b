/*
 * Event data of a value-changed callback (no data is read from it).
 */

/// <summary>
/// Event data of a value-changed callback.
/// </summary>
internal sealed class ValueChangedEventArgs : System.EventArgs
{
}
