/// <summary>
/// Bit reader state: a byte buffer with its position and length, plus a 32-bit bit buffer and its
/// bit count.
/// </summary>
internal sealed class InflaterBitInput
{
	private byte[] buffer;

	private int position;

	private int length;

	private uint bitBuffer;

	private int bitCount;

	/// <summary>
	/// Hands in the next input bytes; bits still held in the bit buffer stay in front of them.
	/// </summary>
	internal void SetInput(byte[] data, int offset, int count)
	{
		this.buffer = data;
		this.position = offset;
		this.length = offset + count;
	}

	/// <summary>
	/// True when every input byte has been taken into the bit buffer.
	/// </summary>
	internal bool NeedsInput() => this.position >= this.length;

	/// <summary>
	/// Moves input bytes into the bit buffer until it holds at least count bits or the input runs
	/// out; returns the number of bits held.
	/// </summary>
	internal int Load(int count)
	{
		while (this.bitCount < count && this.position < this.length)
		{
			this.bitBuffer |= (uint)this.buffer[this.position++] << this.bitCount;
			this.bitCount += 8;
		}
		return this.bitCount;
	}

	/// <summary>
	/// The bits held, the next one in the lowest bit.
	/// </summary>
	internal uint Peek() => this.bitBuffer;

	internal void Skip(int count)
	{
		this.bitBuffer >>= count;
		this.bitCount -= count;
	}

	/// <summary>
	/// Reads count bits (at most 16), first bit lowest; -1 when the input does not hold them yet.
	/// </summary>
	internal int GetBits(int count)
	{
		if (this.Load(count) < count)
		{
			return -1;
		}
		int result = (int)(this.bitBuffer & ((1u << count) - 1));
		this.Skip(count);
		return result;
	}

	internal void SkipToByteBoundary() => this.Skip(this.bitCount % 8);

	/// <summary>
	/// Copies up to count whole bytes, first those left in the bit buffer, then input bytes;
	/// returns how many were copied. Used for stored blocks after SkipToByteBoundary.
	/// </summary>
	internal int CopyTo(byte[] output, int offset, int count)
	{
		int copied = 0;
		while (this.bitCount >= 8 && copied < count)
		{
			output[offset + copied++] = (byte)this.bitBuffer;
			this.Skip(8);
		}
		int n = System.Math.Min(count - copied, this.length - this.position);
		if (n > 0)
		{
			System.Array.Copy(this.buffer, this.position, output, offset + copied, n);
			this.position += n;
			copied += n;
		}
		return copied;
	}
}
