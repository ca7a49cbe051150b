/*
 * Wraps a byte array with a position that starts at 0 and an empty stack of marks.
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
}
