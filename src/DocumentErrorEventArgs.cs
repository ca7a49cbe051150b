/*
 * The event data of a loaded document's ErrorHandler (LoadedPdfDocument).
 */

/// <summary>
/// Event data of an error in a loaded document.
/// </summary>
internal sealed class DocumentErrorEventArgs : System.EventArgs
{
}
