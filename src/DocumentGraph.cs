/*
 * DocumentGraph: the node graph of an equation DocumentHost; the host only keeps a reference to it.
 */
internal sealed class DocumentGraph
{
}
