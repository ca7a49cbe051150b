/*
 * A MemoryStream over an SKImage whose bytes are produced on demand. Every override that reads,
 * writes, measures, seeks or exposes the buffer calls EnsureLoaded first and then defers to MemoryStream,
 * including the async and copy members. The one exception is setting Position to 0 before loading,
 * which only records a pending rewind. Dispose releases the SKImage together with the stream.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class ImageStream : MemoryStream
{
	/// <summary>
	/// Owned by the stream; it is set to null once released, so repeated Dispose calls release it
	/// only once.
	/// </summary>
	private SkiaSharp.SKImage image;

	private bool isLoaded;

	private bool isRewindPending;

	public override long Position
	{
		get
		{
			EnsureLoaded();
			return base.Position;
		}
		set
		{
			// Rewinding an unloaded stream records the request instead of calling EnsureLoaded, so
			// resetting a fresh stream does not force loading; any other value loads first.
			if (!isLoaded && value == 0L)
			{
				isRewindPending = true;
				return;
			}
			EnsureLoaded();
			base.Position = value;
		}
	}

	public override long Length
	{
		get
		{
			EnsureLoaded();
			return base.Length;
		}
	}

	public override int Capacity
	{
		get
		{
			EnsureLoaded();
			return base.Capacity;
		}
		set
		{
			EnsureLoaded();
			base.Capacity = value;
		}
	}

	internal ImageStream(SkiaSharp.SKImage source)
	{
		image = source;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		EnsureLoaded();
		return base.Read(buffer, offset, count);
	}

	public override int ReadByte()
	{
		EnsureLoaded();
		return base.ReadByte();
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		EnsureLoaded();
		return base.Seek(offset, origin);
	}

	public override void SetLength(long value)
	{
		EnsureLoaded();
		base.SetLength(value);
	}

	public override byte[] ToArray()
	{
		EnsureLoaded();
		return base.ToArray();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		EnsureLoaded();
		base.Write(buffer, offset, count);
	}

	public override void WriteByte(byte value)
	{
		EnsureLoaded();
		base.WriteByte(value);
	}

	public override void WriteTo(Stream stream)
	{
		EnsureLoaded();
		base.WriteTo(stream);
	}

	public override byte[] GetBuffer()
	{
		EnsureLoaded();
		return base.GetBuffer();
	}

	public override bool TryGetBuffer(out ArraySegment<byte> buffer)
	{
		EnsureLoaded();
		return base.TryGetBuffer(out buffer);
	}

	public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
	{
		EnsureLoaded();
		return base.ReadAsync(buffer, offset, count, cancellationToken);
	}

	public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
	{
		EnsureLoaded();
		return base.WriteAsync(buffer, offset, count, cancellationToken);
	}

	public override Task CopyToAsync(Stream destination, int bufferSize, CancellationToken cancellationToken)
	{
		EnsureLoaded();
		return base.CopyToAsync(destination, bufferSize, cancellationToken);
	}

	/// <summary>
	/// Loads the stream once: the image is encoded (PNG, SkiaSharp's default) into the buffer and
	/// the stream starts at its first byte. A stream whose image is already released stays empty.
	/// </summary>
	private void EnsureLoaded()
	{
		if (isLoaded)
		{
			return;
		}
		isLoaded = true;
		if (image != null)
		{
			using (SkiaSharp.SKData data = image.Encode())
			{
				if (data != null)
				{
					byte[] bytes = data.ToArray();
					base.Write(bytes, 0, bytes.Length);
				}
			}
		}
		base.Position = 0L;
		isRewindPending = false;
	}

	protected override void Dispose(bool disposing)
	{
		// Runs only on explicit disposal; a finalizer pass leaves the image to its own
		// finalization.
		if (disposing && image != null)
		{
            image.Dispose();
			image = null;
		}
		base.Dispose(disposing);
	}
}
