/*
 * ByteStream: a BitSource over a Stream. Bytes and bits are read by index from the stream (which
 * must be seekable), and appended values are written at its end, one byte each.
 */
using System.IO;

internal sealed class ByteStream : BitSource
{
	private readonly Stream stream;

	internal ByteStream(Stream stream)
		: base(true)
	{
		this.stream = stream;
	}

	internal override BitSource Append(bool value)
	{
		return Append(value ? 1 : 0);
	}

	internal override BitSource Append(int value)
	{
		stream.Seek(0, SeekOrigin.End);
		stream.WriteByte((byte)value);
		return this;
	}

	/// <summary>
	/// The bit at the index, counted from the most significant bit of the first byte.
	/// </summary>
	internal override int ReadBits(int index)
	{
		return (GetByte(index >> 3) >> (7 - (index & 7))) & 1;
	}

	internal override byte GetByte(int index)
	{
		stream.Position = index;
		int value = stream.ReadByte();
		if (value < 0)
			throw new EndOfStreamException();
		return (byte)value;
	}

	internal override byte[] ReadBytes(int offset, int length)
	{
		byte[] result = new byte[length];
		stream.Position = offset;
		int read = 0;
		while (read < length)
		{
			int n = stream.Read(result, read, length - read);
			if (n <= 0)
				throw new EndOfStreamException();
			read += n;
		}
		return result;
	}

	internal override bool IsInRange(int offset, int length)
	{
		return offset >= 0 && length >= 0 && (long)offset + length <= stream.Length;
	}

	internal override long GetLength()
	{
		return stream.Length;
	}
}
