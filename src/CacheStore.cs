/*
 * CacheStore: the cache that RenderContext4 keeps beside its cursor state. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class CacheStore
{
}
