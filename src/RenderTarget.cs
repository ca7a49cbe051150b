/*
 * RenderTarget: the target a PageRenderer renders to. No member of it is called in this code, so it
 * holds nothing yet. (RenderOptions has a private struct of the same name of its own.)
 */
internal sealed class RenderTarget
{
}
