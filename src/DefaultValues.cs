/*
 * Default settings a new document engine starts from: page size (A4 in points) and stream
 * compression. SdkPro is the set every PdfDocument engine is built with; Standard is the set
 * the font factories receive.
 */
internal sealed class DefaultValues
{
	internal static readonly DefaultValues SdkPro = new DefaultValues(PdfCompressionCode.Normal);

	internal static readonly DefaultValues Standard = new DefaultValues(PdfCompressionCode.Normal);

	/// <summary>
	/// The export options the public objects share: the library's own name as producer text.
	/// </summary>
	internal static readonly PdfExportOptions SharedExportOptions = new PdfExportOptions(typeof(DefaultValues).Assembly.GetName().Name, null, null, 0, 0, null);

	internal readonly AssetIndex PageSize = new AssetIndex(595.28f, 841.89f);

	internal readonly PdfCompressionCode Compression;

	private DefaultValues(PdfCompressionCode compression)
	{
		Compression = compression;
	}
}
