/*
 * One formatting rule of an export option set (PdfExportOptions keeps four, PageRenderer one): a
 * text format and the style it is written with. Either part may be null, which leaves the default
 * in place; PdfExportOptions builds each rule it is not given from two nulls.
 */
internal sealed class FormatRule
{
	internal readonly string Format;

	internal readonly string Style;

	internal FormatRule(string format, string style)
	{
		Format = format;
		Style = style;
	}
}
