/*
 * StreamHandle: the stream that SessionContext keeps beside its stream id. No member of it is
 * called in this code and nothing assigns it, so it holds nothing yet.
 */
internal sealed class StreamHandle
{
}
