/*
 * BorderSpec: the border of a StyledText (text with font, alignment, border, colour and caption).
 * No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class BorderSpec
{
}
