/*
 * RenderSurface: the drawing surface a RenderContext5 keeps in its surface field. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class RenderSurface
{
}
