/*
 * How a docked template sits across the page; the public PdfTemplateAnchoring is cast to it, so
 * both keep the same numbers.
 */
internal enum AnchoringMode
{
	Stretch,
	Left,
	Center,
	Right
}
