/*
 * Document: the document object a TextDecoder starts empty for the content it works through, and
 * that the markup annotations, PageDrawingState and ParserState keep a reference to (held only; no
 * member is read).
 */
internal sealed class Document
{
}
