/*
 * BufferPool: the pool of buffers that StatusDescriptor creates for itself. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class BufferPool
{
}
