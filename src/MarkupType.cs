/*
 * MarkupType: the subtypes of a text markup annotation. The member name is what is written.
 */
/// <summary>
/// Kind of text markup: highlight, underline, squiggly underline or strikeout.
/// </summary>
internal enum MarkupType
{
	Highlight,
	Underline,
	Squiggly,
	StrikeOut
}
