/*
 * How a run of text is laid out when it is measured or drawn: the extra space after every
 * character and after every space character, in points, and, for a text box, the alignments, the
 * writing direction and the line spacing (negative: the font's line height).
 */
internal sealed class LayoutData
{
	internal float CharacterSpacing;

	internal float WordSpacing;

	internal TextAlignment Horizontal;

	internal VerticalAlignment Vertical;

	internal bool RightToLeft;

	internal float Leading = -1f;

	internal void SetAlignment(TextAlignment alignment)
	{
		Horizontal = alignment;
	}
}
