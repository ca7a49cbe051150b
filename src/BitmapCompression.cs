/// <summary>
/// Bitmap compression kinds, BI_RGB as 0 through BI_PNG as 5.
/// </summary>
internal enum BitmapCompression
{
	BI_RGB,
	BI_RLE8,
	BI_RLE4,
	BI_BITFIELDS,
	BI_JPEG,
	BI_PNG
}
