/// <summary>
/// Holds a 32768-byte buffer, with position and length starting at zero.
/// </summary>
internal sealed class InflaterWindow
{
	private int position;

	private int length;

	private byte[] buffer = new byte[32768];

	public InflaterWindow()
	{
	}

	/// <summary>
	/// The 32 KB sliding window of an inflater: position is where the next byte goes, length the
	/// number of bytes written but not yet copied out. Every byte in it also serves as history for
	/// back-references.
	/// </summary>
	internal void Write(byte value)
	{
		this.buffer[this.position] = value;
		this.position = (this.position + 1) & 32767;
		this.length++;
	}

	/// <summary>
	/// Repeats count bytes from distance bytes back (the copy may overlap what it writes).
	/// </summary>
	internal void WriteMatch(int count, int distance)
	{
		int from = (this.position - distance) & 32767;
		this.length += count;
		while (count-- > 0)
		{
			this.buffer[this.position] = this.buffer[from];
			this.position = (this.position + 1) & 32767;
			from = (from + 1) & 32767;
		}
	}

	internal int FreeBytes() => 32768 - this.length;

	/// <summary>
	/// Copies up to count stored bytes from the input into the window; returns how many.
	/// </summary>
	internal int CopyFrom(InflaterBitInput input, int count)
	{
		count = System.Math.Min(count, this.FreeBytes());
		int first = System.Math.Min(count, 32768 - this.position);
		int copied = input.CopyTo(this.buffer, this.position, first);
		if (copied == first && count > first)
		{
			copied += input.CopyTo(this.buffer, 0, count - first);
		}
		this.position = (this.position + copied) & 32767;
		this.length += copied;
		return copied;
	}

	/// <summary>
	/// Copies out up to count of the bytes not yet copied, oldest first; returns how many.
	/// </summary>
	internal int CopyTo(byte[] output, int offset, int count)
	{
		count = System.Math.Min(count, this.length);
		int start = (this.position - this.length) & 32767;
		int first = System.Math.Min(count, 32768 - start);
		System.Array.Copy(this.buffer, start, output, offset, first);
		System.Array.Copy(this.buffer, 0, output, offset + first, count - first);
		this.length -= count;
		return count;
	}
}
