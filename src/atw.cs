/*
 * atw: the layout held by ChannelRegistry (layout). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class atw
{
}
