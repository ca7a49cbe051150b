/*
 * ChannelInfo: the channel of a RenderOptions3 (held only; no member is read).
 */
internal sealed class ChannelInfo
{
}
