/*
 * RasterBase: base of RasterInfo. The derived class uses no member of it, so it holds nothing
 * yet.
 */
internal abstract class RasterBase
{
}
