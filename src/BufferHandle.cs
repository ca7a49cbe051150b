/*
 * Wraps a caller's byte array as a stream writer; disposing closes it.
 */
using System;

internal sealed partial class BufferHandle : IStreamWriter, IDisposable
{
	internal BufferHandle(byte[] buffer)
	{
		if (buffer == null)
		{
			// A null array is refused at construction so later writes always have a target.
			throw new ArgumentNullException();
		}
		this.buffer = buffer;
	}

	public void Dispose()
	{
		this.Close();
	}

	private byte[] buffer;

	/// <summary>
	/// The byte at the position, or -1 past the end.
	/// </summary>
	public int WriteAt(long position)
	{
		if (position >= buffer.Length)
		{
			return -1;
		}
		return buffer[position];
	}

	/// <summary>
	/// Copies up to count bytes from the position; -1 past the end.
	/// </summary>
	public int WriteAt(long position, byte[] target, int offset, int count)
	{
		if (position >= buffer.Length)
		{
			return -1;
		}
		int available = (int)Math.Min(count, buffer.Length - position);
		Array.Copy(buffer, position, target, offset, available);
		return available;
	}

	public long GetLength()
	{
		return buffer.Length;
	}

	/// <summary>
	/// Lets go of the array.
	/// </summary>
	internal void Close()
	{
		buffer = null;
	}
}
