/*
 * Where a template is docked; the public PdfTemplateDocking is cast to it, so both keep the same
 * numbers.
 */
internal enum DockingMode
{
	Top,
	Bottom
}
