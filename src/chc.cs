/*
 * chc: the channel held by ChannelRegistry (channel). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class chc
{
}
