/*
 * LineEndingKind: the line-ending styles of line, polyline and callout annotations (the names of
 * the /LE array). Callers write a member's name as the PDF name, so the names are the PDF names.
 */
/// <summary>
/// Line-ending style at the start or end of an annotation's line.
/// </summary>
internal enum LineEndingKind
{
	None,
	Square,
	Circle,
	Diamond,
	OpenArrow,
	ClosedArrow,
	Butt,
	ROpenArrow,
	RClosedArrow,
	Slash
}
