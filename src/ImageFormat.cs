/*
 * ImageFormat: the image format an ImageWriterBase subclass is fixed to (BmpWriter: Bmp,
 * JpegMetadataWriter: Jpeg).
 */
internal enum ImageFormat
{
	Bmp,
	Jpeg
}
