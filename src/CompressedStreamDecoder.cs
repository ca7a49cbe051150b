/*
 * Decodes deflate data from a stream, keeping bit-level read state, a 65535-byte window of earlier
 * output and the Huffman trees of the current block. Non-raw input runs ReadZlibHeader in the constructor
 * before ReadBlockHeader.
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
			ReadZlibHeader();
		}
		ReadBlockHeader();
	}

	/// <summary>
	/// Reads and checks the two-byte zlib header: deflate method, a window of at most 32 KB, the
	/// check bits and no preset dictionary.
	/// </summary>
	private void ReadZlibHeader()
	{
		if (input.Read(headerBuffer, 0, 2) != 2)
		{
			throw new InvalidDataException();
		}
		bytesRead += 2;
		int cmf = headerBuffer[0], flg = headerBuffer[1];
		if ((cmf & 0x0F) != 8 || (cmf >> 4) > 7 || (cmf * 256 + flg) % 31 != 0 || (flg & 0x20) != 0)
		{
			throw new InvalidDataException();
		}
	}

	/// <summary>
	/// Reads the header of the next block: the last-block flag and the type, then the length of a
	/// stored block or the Huffman trees of a compressed one.
	/// </summary>
	private void ReadBlockHeader()
	{
		lastBlock = GetBits(1) == 1;
		int type = GetBits(2);
		if (type == 0)
		{
			// Stored: skip to a byte boundary, then LEN and its complement NLEN.
			GetBits(bitCount % 8);
			int length = GetBits(16);
			if (length != (~GetBits(16) & 0xFFFF))
			{
				throw new InvalidDataException();
			}
			storedRemaining = length;
		}
		else if (type == 1)
		{
			lengthTree = HuffmanTree.StaticLiteralTree;
			distanceTree = HuffmanTree.StaticDistanceTree;
		}
		else if (type == 2)
		{
			int literals = GetBits(5) + 257;
			int distances = GetBits(5) + 1;
			int codeLengthCodes = GetBits(4) + 4;
			byte[] order = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
			byte[] codeLengthLengths = new byte[19];
			for (int i = 0; i < codeLengthCodes; i++)
			{
				codeLengthLengths[order[i]] = (byte)GetBits(3);
			}
			HuffmanTree codeLengthTree = new HuffmanTree(codeLengthLengths);
			byte[] lengths = new byte[literals + distances];
			for (int i = 0; i < lengths.Length;)
			{
				int symbol = NextSymbol(codeLengthTree);
				if (symbol < 16)
				{
					lengths[i++] = (byte)symbol;
					continue;
				}
				int times = repeatMinimums[symbol - 16] + GetBits(repeatExtraBits[symbol - 16]);
				if (symbol == 16 && i == 0 || i + times > lengths.Length)
				{
					throw new InvalidDataException();
				}
				byte value = symbol == 16 ? lengths[i - 1] : (byte)0;
				while (times-- > 0)
				{
					lengths[i++] = value;
				}
			}
			byte[] literalLengths = new byte[literals];
			byte[] distanceLengths = new byte[distances];
			Array.Copy(lengths, literalLengths, literals);
			Array.Copy(lengths, literals, distanceLengths, 0, distances);
			lengthTree = new HuffmanTree(literalLengths);
			distanceTree = new HuffmanTree(distanceLengths);
		}
		else
		{
			throw new InvalidDataException();
		}
		needBlockHeader = false;
	}

	/// <summary>
	/// Fills the bit buffer from the input to at least count bits, or as far as the input goes.
	/// </summary>
	private void Fill(int count)
	{
		while (bitCount < count)
		{
			int value = input.ReadByte();
			if (value < 0)
			{
				canRead = false;
				return;
			}
			bytesRead++;
			bitBuffer |= (uint)value << bitCount;
			bitCount += 8;
		}
	}

	private int GetBits(int count)
	{
		Fill(count);
		if (bitCount < count)
		{
			throw new EndOfStreamException();
		}
		int result = (int)(bitBuffer & ((1u << count) - 1));
		bitBuffer = count == 32 ? 0 : bitBuffer >> count;
		bitCount -= count;
		return result;
	}

	private int NextSymbol(HuffmanTree tree)
	{
		Fill(15);
		int symbol = tree.Decode(bitBuffer, bitCount, out int length);
		if (symbol < 0)
		{
			throw new EndOfStreamException();
		}
		bitBuffer >>= length;
		bitCount -= length;
		return symbol;
	}
}
