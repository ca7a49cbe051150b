/*
 * cuz: the converter held by ChannelRegistry (converter). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class cuz
{
}
