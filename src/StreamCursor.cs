/*
 * Wraps a byte array with a position that starts at 0 and an empty stack of marks; ReadByte reads
 * forward from the position.
 */
using System.Collections.Generic;

internal abstract class StreamCursor
{
	private readonly byte[] data;
	private readonly Stack<long> marks;
	private long position;

	public StreamCursor(byte[] data)
	{
		position = 0L;
		this.data = data;
		marks = new Stack<long>();
	}

	/// <summary>
	/// The byte at the position; the position moves past it.
	/// </summary>
	internal byte ReadByte()
	{
		return data[position++];
	}
}
