/*
 * ReaderState: the state a ChainedReader2 keeps beside its inner loader (held only; no member is
 * read).
 */
internal sealed class ReaderState
{
}
