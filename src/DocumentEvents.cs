/*
 * The event handlers record a generated document (GeneratedPdfDocument) keeps (held only; no member is read).
 */

/// <summary>
/// Event handlers of a generated document.
/// </summary>
internal sealed class DocumentEvents
{
}
