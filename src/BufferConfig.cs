/// <summary>
/// Fields for buffer position, length and source; DefaultSize is shared, writable and starts at
/// 128.
/// </summary>
internal sealed class BufferConfig
{
	private int position;

	private int length;

	private byte[] buffer;

	private IntSampleBlock source;

	public static int DefaultSize = 128;
}
