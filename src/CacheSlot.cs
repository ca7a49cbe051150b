/*
 * CacheSlot: the cache slot that PageDrawingState keeps. No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class CacheSlot
{
}
