/*
 * bjs: the writer held by ChannelRegistry (writer). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class bjs
{
}
