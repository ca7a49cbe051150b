/// <summary>
/// Resource loader that wraps an inner loader together with a ReaderState.
/// </summary>
internal sealed class ForwardingResourceLoader : ResourceLoader
{
	private ResourceLoader innerLoader;

	private ReaderState readerState;

	internal override NodeKey Load(byte[] data, int length)
	{
		return innerLoader.Load(data, length);
	}

	internal override BrushBase Load(string[] names, NamedObjectStore store)
	{
		return innerLoader.Load(names, store);
	}

	internal override NodeKey Load(string[] names)
	{
		return innerLoader.Load(names);
	}
}
