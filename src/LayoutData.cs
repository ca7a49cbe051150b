/*
 * How a run of text is laid out when it is measured or drawn: the extra space after every
 * character and after every space character, in points.
 */
internal sealed class LayoutData
{
	internal float CharacterSpacing;

	internal float WordSpacing;
}
