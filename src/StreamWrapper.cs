/// <summary>
/// StreamCursor over a byte array that also keeps its cfn owner.
/// </summary>
internal sealed class StreamWrapper : StreamCursor
{
	private readonly cfn context;

	public StreamWrapper(byte[] data, cfn owner)
		: base(data)
	{
		context = owner;
	}
}
