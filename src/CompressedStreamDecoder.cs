/*
 * Decodes deflate data from a stream, keeping bit-level read state, a 65535-byte window of earlier
 * output and the Huffman trees of the current block. Non-raw input runs tef in the constructor
 * before amsi.
 */
using System;
using System.IO;

internal sealed partial class CompressedStreamDecoder
{
	/// <summary>
	/// For the code-length repeat symbols, these give the minimum repeat count and the number of
	/// extra bits; with 7 extra bits, the third symbol repeats 11 to 138 times.
	/// </summary>
	private static readonly int[] repeatMinimums = new int[3] { 3, 3, 11 };

	private static readonly int[] repeatExtraBits = new int[3] { 2, 3, 7 };

	/// <summary>
	/// A match length is the base plus the extra bits read; for example, index 8 gives 11 plus one
	/// bit, so 11 or 12.
	/// </summary>
	private static readonly int[] lengthBase = new int[29]
	{
		3, 4, 5, 6, 7, 8, 9, 10, 11, 13,
		15, 17, 19, 23, 27, 31, 35, 43, 51, 59,
		67, 83, 99, 115, 131, 163, 195, 227, 258
	};

	private static readonly int[] lengthExtraBits = new int[29]
	{
		0, 0, 0, 0, 0, 0, 0, 0, 1, 1,
		1, 1, 2, 2, 2, 2, 3, 3, 3, 3,
		4, 4, 4, 4, 5, 5, 5, 5, 0
	};

	private static readonly int[] distanceBase = new int[30]
	{
		1, 2, 3, 4, 5, 7, 9, 13, 17, 25,
		33, 49, 65, 97, 129, 193, 257, 385, 513, 769,
		1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
	};

	private static readonly int[] distanceExtraBits = new int[30]
	{
		0, 0, 0, 0, 1, 1, 2, 2, 3, 3,
		4, 4, 5, 5, 6, 6, 7, 7, 8, 8,
		9, 9, 10, 10, 11, 11, 12, 12, 13, 13
	};

	private Stream input;

	private long checksum = 1L;

	private uint bitBuffer;

	private int bitCount;

	private byte[] headerBuffer = new byte[4];

	private bool raw;

	private byte[] window = new byte[65535];

	private int windowPosition;

	private long outputPosition;

	private long bytesRead;

	private bool lastBlock;

	private int storedRemaining;

	private bool needBlockHeader = true;

	private bool canRead = true;

	private HuffmanTree lengthTree;

	private HuffmanTree distanceTree;

	private bool finished;

	public CompressedStreamDecoder(Stream stream, bool isRaw)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029287186));
		}
		if (stream.Length == 0L)
		{
			throw new ArgumentException(StringLookup.sfz(-1029287397));
		}
		input = stream;
		raw = isRaw;
		if (!raw)
		{
			tef();
		}
		amsi();
	}
}
