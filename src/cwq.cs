/*
 * cwq: the cache held by ChannelRegistry (cache). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class cwq
{
}
