/*
 * LayerBase2: base of the layers that also serve as style sources (LayerWrapper, ScopedProvider).
 */
internal abstract class LayerBase2
{
}
