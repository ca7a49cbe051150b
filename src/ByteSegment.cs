/// <summary>
/// Marks a window of a byte array by its start index and an exclusive end index, and keeps a
/// reference to the array.
/// </summary>
internal sealed class ByteSegment
{
	private byte[] buffer;

	private int end;

	private int start;

	public ByteSegment(byte[] data)
	{
		buffer = data;
		end = data.Length;
	}

	public ByteSegment(byte[] data, int offset, int length)
	{
		buffer = data;
		start = offset;
		// The end index is exclusive: offset 4 with length 3 gives end 7.
		end = offset + length;
	}
}
