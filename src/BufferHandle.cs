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
}
