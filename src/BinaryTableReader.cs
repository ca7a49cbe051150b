/*
 * Reader over a font file's tables: font tables store their numbers big-endian, so ReadUInt16 reads two
 * bytes high byte first and gives the unsigned 16-bit value; Seek moves to an absolute offset.
 */
using System.IO;

internal sealed class BinaryTableReader
{
	private readonly BinaryReader reader;

	internal BinaryTableReader(BinaryReader reader)
	{
		this.reader = reader;
	}

	/// <summary>Reads an unsigned big-endian 16-bit value.</summary>
	internal int ReadUInt16()
	{
		int high = reader.ReadByte();
		return (high << 8) | reader.ReadByte();
	}

	/// <summary>Moves to the given offset from the start of the stream.</summary>
	internal void Seek(long offset)
	{
		reader.BaseStream.Seek(offset, SeekOrigin.Begin);
	}
}
