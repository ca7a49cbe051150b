/*
 * cgq: the options held by ChannelRegistry (options). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class cgq
{
}
