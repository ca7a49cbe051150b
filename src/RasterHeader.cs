/*
 * RasterHeader: the image header a RasterInfo keeps in its header field. No member of it is called in
 * this code, so it holds nothing yet.
 */
internal sealed class RasterHeader
{
}
