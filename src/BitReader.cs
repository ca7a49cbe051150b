/// <summary>
/// Reads values of a fixed bit width k from a byte source and keeps a mask of the k low bits.
/// </summary>
internal sealed class BitReader
{
	private byte[] source;

	private int bitWidth;

	private int mask;

	internal int Value;

	private int position;

	public BitReader(byte[] src, int k)
	{
		source = src;
		bitWidth = k;
		// For k = 3 the mask is (1 << 3) - 1 = 7, binary 111.
		mask = (1 << bitWidth) - 1;
	}
}
