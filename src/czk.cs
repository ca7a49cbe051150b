/*
 * The event data of a loaded document's ResourceHandler (PdfDocument2).
 */

/// <summary>
/// Event data of a resource request in a loaded document.
/// </summary>
internal sealed class czk : System.EventArgs
{
}
