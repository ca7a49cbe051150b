/*
 * RenderCache: the cache a PageRenderer keeps in its cache field. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class RenderCache
{
}
