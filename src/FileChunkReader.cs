/*
 * State for reading a FileStream in chunks: chunk size, count, offset, position and buffer.
 */
using System.IO;

internal sealed class FileChunkReader
{
	private IntSampleBlock entries = new IntSampleBlock();

	private int position;

	private FileStream file;

	private int chunkSize;

	private int chunkCount;

	private int offset;

	private byte[] buffer;
}
