/// <summary>
/// Resource loader that wraps an inner loader together with a ReaderState.
/// </summary>
internal sealed class ChainedReader2 : ResourceLoader
{
	private ResourceLoader innerLoader;

	private ReaderState readerState;
}
