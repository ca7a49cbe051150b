/*
 * Stream compression level of the engine. The public PdfCompressionLevel converts to and from it by
 * cast, so the two keep the same values in the same order.
 */
internal enum PdfCompressionCode
{
	NoCompression,
	Normal,
	Best
}
