/*
 * The event handlers record a generated document (PdfDocument3) keeps (held only; no member is read).
 */

/// <summary>
/// Event handlers of a generated document.
/// </summary>
internal sealed class DocumentEvents
{
}
