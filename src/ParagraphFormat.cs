/*
 * The format of a paragraph style.
 */
internal sealed class ParagraphFormat
{
}
