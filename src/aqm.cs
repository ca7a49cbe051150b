/*
 * aqm: the mapping held by ChannelRegistry (mapping). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class aqm
{
}
