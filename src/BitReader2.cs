/// <summary>
/// Bit reader state: a byte buffer with its position and length, plus a 32-bit bit buffer and its
/// bit count.
/// </summary>
internal sealed class BitReader2
{
	private byte[] buffer;

	private int position;

	private int length;

	private uint bitBuffer;

	private int bitCount;
}
