/*
 * dxj: the source a ProcessorBase wraps; it is handed to LayerBase as its inner IMarkup, so it is
 * an IMarkup and adds nothing.
 */
internal interface dxj : IMarkup
{
}
