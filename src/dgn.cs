/*
 * The structure tree of a loaded document (PdfDocument2; held only, no member is read).
 */

/// <summary>
/// A structure tree.
/// </summary>
internal sealed class dgn
{
}
