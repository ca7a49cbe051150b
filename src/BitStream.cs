/*
 * BitStream: a seekable big-endian reader over the bytes of an image code stream. DataDecoder
 * reads the 16-bit markers from it (the start-of-code-stream marker 0xFF4F reads as -177) and
 * StreamAnalyzer seeks it from packet to packet. Reading past the end throws EndOfStreamException,
 * which the packet scan catches.
 */
using System.IO;

internal sealed class BitStream
{
	private readonly byte[] data;

	private readonly int length;

	private int position;

	internal BitStream(byte[] data)
	{
		this.data = data;
		length = data.Length;
	}

	/// <summary>
	/// The number of bytes in the stream.
	/// </summary>
	internal int GetLength() => length;

	/// <summary>
	/// The read position (the same as GetPosition).
	/// </summary>
	internal int GetPosition() => position;

	/// <summary>
	/// Moves the read position (the same as Seek); the decoder steps back over a marker it has read.
	/// </summary>
	internal void Seek(int offset) => position = offset;

	/// <summary>
	/// Reads a signed 16-bit big-endian value, such as a marker.
	/// </summary>
	internal short ReadInt16()
	{
		if (position < 0 || position + 2 > length)
		{
			throw new EndOfStreamException();
		}
		short value = (short)(data[position] << 8 | data[position + 1]);
		position += 2;
		return value;
	}

	/// <summary>
	/// Reads one byte.
	/// </summary>
	internal int ReadByte()
	{
		if (position < 0 || position >= length)
		{
			throw new EndOfStreamException();
		}
		return data[position++];
	}
}
