/*
 * The settings record of a loaded document (PdfDocument2; held only, no member is read).
 */

/// <summary>
/// Settings of a loaded document.
/// </summary>
internal sealed class acd
{
}
