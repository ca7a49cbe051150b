/*
 * The metadata settings a loaded document (LoadedPdfDocument) keeps and hands to its SchemaRegistry (held only; no member is read).
 */

/// <summary>
/// Metadata settings of a loaded document.
/// </summary>
internal sealed class fu
{
}
