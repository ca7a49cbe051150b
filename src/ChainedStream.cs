/*
 * Reads a series of streams one after another as one forward-only, read-only stream. Each
 * IStreamSource comes from calling ReadNext on the owner, and its stream comes
 * from GetStream; a null source ends the chain. Seeking, length, position and
 * writing all throw NotSupportedException.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

internal sealed class ChainedStream : Stream
{
	private ItemOwner owner;

	private Stream current;

	private bool closed;

	private bool first = true;

	internal ChainedStream(ItemOwner sources)
	{
		owner = sources;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		// The first source is opened lazily on the first read. If no source exists yet, first
		// stays true, so a later call asks the owner again. Once the chain has ended, the method
		// returns 0 at once.
		if (current == null)
		{
			if (!first)
			{
				return 0;
			}
			IStreamSource source = (IStreamSource)owner.ReadNext();
			if (source == null)
			{
				return 0;
			}
			first = false;
			current = source.GetStream();
		}
		int total = 0;
		// Keeps reading until count bytes are in. With count 10 and sources of 4 and 6 bytes, it
		// reads 4, gets 0, moves to the second source and returns 10. If the sources run out
		// early, it returns the partial total.
		while (true)
		{
			int read = current.Read(buffer, offset + total, count - total);
			if (read > 0)
			{
				total += read;
				if (total != count)
				{
					continue;
				}
				return total;
			}
			IStreamSource next = (IStreamSource)owner.ReadNext();
			if (next == null)
			{
				current = null;
				break;
			}
			current = next.GetStream();
		}
		return total;
	}

	/// <summary>
	/// Uses the same lazy opening and source switching as Read, returning -1 once no source
	/// remains.
	/// </summary>
	public override int ReadByte()
	{
		if (current == null)
		{
			if (!first)
			{
				return -1;
			}
			IStreamSource source = (IStreamSource)owner.ReadNext();
			if (source == null)
			{
				return -1;
			}
			first = false;
			current = source.GetStream();
		}
		while (true)
		{
			int value = current.ReadByte();
			if (value >= 0)
			{
				return value;
			}
			IStreamSource next = (IStreamSource)owner.ReadNext();
			if (next == null)
			{
				break;
			}
			current = next.GetStream();
		}
		current = null;
		return -1;
	}

	public sealed override bool CanRead
	{
		get
		{
			return !closed;
		}
	}

	public sealed override bool CanSeek => false;

	public sealed override bool CanWrite => false;

	public sealed override void Flush()
	{
	}

	public sealed override long Length => throw new NotSupportedException();

	public sealed override long Position
	{
		get
		{
			throw new NotSupportedException();
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public sealed override long Seek(long offset, SeekOrigin origin)
	{
		throw new NotSupportedException();
	}

	public sealed override void SetLength(long value)
	{
		throw new NotSupportedException();
	}

	public sealed override void Write(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}
}
