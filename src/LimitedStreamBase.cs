/*
 * LimitedStreamBase: the base of a read-only stream over part of an inner stream (an ASN.1 value's contents):
 * the inner stream (innerStream), the number of bytes the part may hold, and whether its end has been
 * reached (set by the reader through SetEnded).
 */
using System;
using System.IO;

internal abstract class LimitedStreamBase : Stream
{
	/// <summary>
	/// The stream the part is read from.
	/// </summary>
	internal readonly Stream innerStream;

	internal readonly int limit;

	private bool ended;

	internal LimitedStreamBase(Stream stream, int limit)
	{
		innerStream = stream;
		this.limit = limit;
	}

	/// <summary>
	/// Records that the part has been read to its end (or not).
	/// </summary>
	internal void SetEnded(bool value)
	{
		ended = value;
	}

	/// <summary>
	/// Whether the part has been read to its end.
	/// </summary>
	internal bool IsEnded()
	{
		return ended;
	}

	public override bool CanRead => true;

	public override bool CanSeek => false;

	public override bool CanWrite => false;

	public override long Length => throw new NotSupportedException();

	public override long Position
	{
		get => throw new NotSupportedException();
		set => throw new NotSupportedException();
	}

	public override void Flush()
	{
	}

	public override long Seek(long offset, SeekOrigin origin)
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
}
