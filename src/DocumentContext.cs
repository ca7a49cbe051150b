/*
 * DocumentContext: the document context a ContentBuilder keeps (held only; no member is read).
 */
internal sealed class DocumentContext
{
}
