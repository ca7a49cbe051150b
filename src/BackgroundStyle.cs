/*
 * BackgroundStyle: the background of a RenderContext5 rendering context. No member of it is called
 * in this code, so it holds nothing yet.
 */
internal sealed class BackgroundStyle
{
}
