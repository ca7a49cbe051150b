/*
 * The settings of the document a conversion produces: page size and orientation, color space,
 * compression, PDF standard and viewer flags, as the internal codes of the public options.
 */
internal interface IPdfDocumentOptions
{
	PdfColorSpaceCode GetColorSpace();

	PdfCompressionCode GetCompressionLevel();

	PdfOrientationCode GetPageOrientation();

	OptionFlags GetViewerFlags();

	/// <summary>
	/// Whether the page size is the custom width and height rather than a named size.
	/// </summary>
	bool IsCustomPageSize();

	/// <summary>
	/// The page size in points, before the orientation is applied.
	/// </summary>
	AssetIndex GetPageDimensions();

	PdfStandardCode GetPdfStandard();
}
