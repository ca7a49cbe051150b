/*
 * ReaderState: the state a ForwardingResourceLoader keeps beside its inner loader (held only; no member is
 * read).
 */
internal sealed class ReaderState
{
}
