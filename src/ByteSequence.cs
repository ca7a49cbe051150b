/*
 * Byte-array key with content equality and a hash cached at construction by ComputeHashCode(); the optional
 * tag plays no part in Equals.
 */
using System.Text;

internal sealed partial class ByteSequence
{
	readonly byte[] bytes;
	readonly object tag;
	int hashCode;

	public ByteSequence(byte value)
	{
		ByteSequence self = this;
		this.bytes = new byte[1];
		self.bytes[0] = value;
		self.ComputeHashCode();
	}

	public ByteSequence(byte[] values)
	{
		ByteSequence self = this;
		// The array is stored, not copied, so changing it later alters Equals results while the
		// cached hash stays as first computed.
		this.bytes = values;
		self.ComputeHashCode();
	}

	public ByteSequence(byte value, object tag) : this(value)
	{
		ByteSequence self = this;
		this.tag = tag;
	}

	public ByteSequence(byte[] values, object tag) : this(values)
	{
		ByteSequence self = this;
		this.tag = tag;
	}

	public override bool Equals(object obj)
	{
		ByteSequence other;
		ByteSequence candidate = obj as ByteSequence;
		if (candidate != null)
		{
			other = candidate;
		}
		else
		{
			return false;
		}
		// Arrays of different lengths are unequal; arrays of the same length must match at every
		// index.
		if (bytes.Length == other.bytes.Length)
		{
			for (int i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] != other.bytes[i])
				{
					return false;
				}
			}
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		ByteSequence self = this;
		return self.hashCode;
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		// Each byte prints as a decimal number; the bytes 1 and 255 give "1 255" once Trim removes
		// the trailing space.
		foreach (int value in bytes)
		{
			builder.Append(value);
			builder.Append(' ');
		}
		return builder.ToString().Trim();
	}

	/// <summary>
	/// Computes and caches the hash of the bytes (the same bytes give the same hash).
	/// </summary>
	private void ComputeHashCode()
	{
		int hash = 17;
		foreach (byte value in bytes)
		{
			hash = unchecked(hash * 31 + value);
		}
		hashCode = hash;
	}

	/// <summary>
	/// The optional tag (for a compact-font DICT operator: its default operand).
	/// </summary>
	internal object Tag => tag;
}
