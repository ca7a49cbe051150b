/*
 * dxj: the source a ProcessorBase wraps; it is handed to LayerBase as its inner IImageGeometry, so it is
 * an IImageGeometry and adds nothing.
 */
internal interface dxj : IImageGeometry
{
}
