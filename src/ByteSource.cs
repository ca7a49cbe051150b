/*
 * ByteSource: the byte source that BufferedImageReader keeps beside its stream and buffer. No member of it
 * is used in this code, so it holds nothing yet.
 */
internal sealed class ByteSource
{
}
