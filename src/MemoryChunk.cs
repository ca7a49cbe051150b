/*
 * Wraps a MemoryStream with a 100-byte initial capacity, starts writable, and can link to a next
 * chunk.
 */
using System.IO;

internal sealed class MemoryChunk
{
	private MemoryStream buffer;

	private bool isClosed;

	private bool isShared;

	private bool isWritable;

	private bool isCompressed;

	private MemoryChunk next;

	internal bool hasMarker;

	internal bool hasOverflow;

	internal MemoryChunk()
	{
		buffer = new MemoryStream(100);
		isWritable = true;
	}
}
