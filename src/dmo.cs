/*
 * The event data of a loaded document's ErrorHandler (PdfDocument2).
 */

/// <summary>
/// Event data of an error in a loaded document.
/// </summary>
internal sealed class dmo : System.EventArgs
{
}
