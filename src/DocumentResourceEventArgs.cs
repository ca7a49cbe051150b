/*
 * The event data of a loaded document's ResourceHandler (LoadedPdfDocument).
 */

/// <summary>
/// Event data of a resource request in a loaded document.
/// </summary>
internal sealed class DocumentResourceEventArgs : System.EventArgs
{
}
