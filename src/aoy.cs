/*
 * aoy: the source held by ChannelRegistry (source). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class aoy
{
}
