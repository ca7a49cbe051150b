/// <summary>
/// Output formats, Html as 0, then Pdf, Fdf and Xfdf.
/// </summary>
internal enum ExportFormat
{
	Html,
	Pdf,
	Fdf,
	Xfdf
}
