/*
 * Reader over a font file's tables: font tables store their numbers big-endian, so akbz reads two
 * bytes high byte first and gives the unsigned 16-bit value; keq moves to an absolute offset.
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
	internal int akbz()
	{
		int high = reader.ReadByte();
		return (high << 8) | reader.ReadByte();
	}

	/// <summary>Moves to the given offset from the start of the stream.</summary>
	internal void keq(long offset)
	{
		reader.BaseStream.Seek(offset, SeekOrigin.Begin);
	}
}
