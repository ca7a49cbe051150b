/*
 * bjg: the reader held by ChannelRegistry (reader). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class bjg
{
}
