/*
 * PaintContext: what PaintOperation.Execute reads a compact-font table with: a big-endian reader
 * over the owner's bytes at a position.
 */
internal sealed class PaintContext
{
	private readonly byte[] data;

	internal int Position;

	internal PaintContext(OwnerControl owner, int position)
	{
		data = owner.Data;
		Position = position;
	}

	internal byte ReadByte()
	{
		return data[Position++];
	}

	internal int ReadUInt16()
	{
		return ReadOffset(2);
	}

	/// <summary>
	/// Reads an unsigned big-endian number of size bytes (1 to 4, the CFF OffSize).
	/// </summary>
	internal int ReadOffset(int size)
	{
		int value = 0;
		for (int i = 0; i < size; i++)
		{
			value = (value << 8) | data[Position++];
		}
		return value;
	}
}
