/*
 * The metadata source a loaded document (LoadedPdfDocument) and an XML metadata reader keep (held only; no member is read).
 */

/// <summary>
/// A document metadata source.
/// </summary>
internal sealed class tf
{
}
