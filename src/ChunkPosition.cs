/*
 * Records a fixed start offset and length; the checksum is writable and starts at zero.
 */
#pragma warning disable
internal sealed class ChunkPosition
{
	private readonly long offset;

	private readonly int length;

	private uint checksum;

	public ChunkPosition(long start, int size)
	{
		offset = start;
		length = size;
	}
}
