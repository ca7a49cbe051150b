/*
 * ContextParent: the parent that a RenderContext5 rendering context belongs to. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class ContextParent
{
}
