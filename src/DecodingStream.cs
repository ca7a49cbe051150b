/*
 * A read-only, forward-only stream that decompresses data pulled from an underlying stream through
 * a Inflater. The constructor accepts only the Decompress direction on a readable stream. Read
 * then alternates between draining inflated output and refilling the inflater from an 8 KB input
 * buffer. Seeking, Length, Position, writing and flushing all throw NotSupportedException.
 */
using System;
using System.IO;

#region DecodingStream class
internal sealed class DecodingStream : Stream
{
	#region private variables
	private Stream baseStream;

	private Inflater inflater;

	private CompressionDirection mode;

	private byte[] inputBuffer;

	private bool leaveOpen;
	#endregion private variables

	#region ctors

	internal DecodingStream(System.IO.Stream stream, CompressionDirection direction, bool keepOpen)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029652120));
		}
		baseStream = stream;
		mode = direction;
		leaveOpen = keepOpen;
		// Any direction other than Decompress throws NotSupportedException, and an unreadable
		// source throws ArgumentException.
		if (mode == CompressionDirection.Decompress)
		{
			if (baseStream.CanRead)
			{
				inflater = new Inflater();
			}
			else
			{
				throw new ArgumentException(StringLookup.Get(-1029652331));
			}
		}
		else
		{
			throw new NotSupportedException();
		}
		inputBuffer = new byte[8192];
	}

	#endregion ctors

	#region properties
	public override bool CanRead
	{
		get { return true; }
	}

	public override bool CanSeek
	{
		get { return false; }
	}

	public override bool CanWrite
	{
		get { return false; }
	}

	public override long Length
	{
		get { throw new NotSupportedException(); }
	}

	public override long Position
	{
		get { throw new NotSupportedException(); }
		set { throw new NotSupportedException(); }
	}
	#endregion properties

	#region public methods
	public override int Read(byte[] buffer, int offset, int count)
	{
		int read;
		int position = offset;
		int remaining = count;
		while (true)
		{
			// Output is taken first, so data already held in the inflater is returned before more
			// input is read.
			read = inflater.Inflate(buffer, position, remaining); position += read;
			remaining -= read;
			// Stops when the request is filled or the inflater reports the end of the compressed
			// data.
			if (remaining == 0 || inflater.IsFinished())
			{
				break;
			}
			int bytesRead = baseStream.Read(inputBuffer, 0, inputBuffer.Length);
			// Reaching the end of the source ends the read early, even if fewer than count bytes
			// were produced.
			if (bytesRead == 0)
			{
				break;
			}
			inflater.SetInput(inputBuffer, 0, bytesRead);
		}
		// Returns the bytes produced, e.g. a request for 100 with 40 still missing at the end of
		// the source returns 60.
		return count - remaining;
	}

	public override long Seek(long offset, System.IO.SeekOrigin origin)
	{
		throw new NotSupportedException();
	}

	public override void SetLength(long value)
	{
		throw new NotSupportedException();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}

	public override void Flush()
	{
		throw new NotSupportedException();
	}

	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && !leaveOpen)
			{
				baseStream.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}
	#endregion public methods
}
#endregion DecodingStream class
