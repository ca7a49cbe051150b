/*
 * The source a file node (HuffmanNode) is read from; a ChannelRegistry is built on one.
 */
internal class czr
{
}
