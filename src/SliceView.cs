/*
 * Describes a window over a base stream writer, from offset for length bytes. Disposing the view
 * runs the class's cleanup call.
 */
using System;

internal sealed partial class SliceView : IStreamWriter, IDisposable
{
	/// <summary>
	/// <b>Initializes a new instance of the SliceView class.</b>
	/// </summary>
	internal SliceView(IStreamWriter baseStream, long offset, long length)
	{
		this.baseStream = baseStream;
		this.offset = offset;
		this.length = length;
	}

	public void Dispose()
	{
		DisposeBaseStream();
	}

	private readonly IStreamWriter baseStream;

	private readonly long offset;

	private readonly long length;

	/// <summary>
	/// The byte at the position within the window, or -1 past its end.
	/// </summary>
	public int WriteAt(long position)
	{
		if (position >= length)
		{
			return -1;
		}
		return baseStream.WriteAt(offset + position);
	}

	/// <summary>
	/// Copies up to count bytes from the position within the window; -1 past its end.
	/// </summary>
	public int WriteAt(long position, byte[] buffer, int bufferOffset, int count)
	{
		if (position >= length)
		{
			return -1;
		}
		int available = (int)Math.Min(count, length - position);
		return baseStream.WriteAt(offset + position, buffer, bufferOffset, available);
	}

	public long GetLength()
	{
		return length;
	}

	/// <summary>
	/// Disposes the base writer.
	/// </summary>
	private void DisposeBaseStream()
	{
		baseStream.Dispose();
	}
}
