/*
 * Holds decoder state for reading variable-length codes from a stream: a dictionary of byte
 * strings, the next code, the code length, a bit buffer and the previous code.
 */
using System.IO;

internal sealed class RangeDecoder : DecoderBase
{
	private byte[][] dictionary;

	private byte[] current;

	private Stream input;

	private int nextCode;

	private int codeLength;

	private int bitBuffer;

	private int bitCount;

	private int previousCode;

	private int[] codeLimits;

	private bool earlyChange = true;

	public RangeDecoder()
	{
		// The limits are 2^9-1 through 2^12-1.
		codeLimits = new int[4] { 511, 1023, 2047, 4095 };
	}
}
