/*
 * Wraps one byte with value equality: == treats two nulls as equal and a single null as unequal,
 * and Equals compares the stored bytes.
 */
using System;

internal sealed class ByteValue
{
	readonly byte value;

	public ByteValue(byte value)
	{
		ByteValue self = this;
		this.value = value;
	}

	public static bool operator ==(ByteValue left, ByteValue right)
	{
		ByteValue first = left;
		if ((object)first == null)
		{
			ByteValue second = right;
			return (object)second == null;
		}
		return first.Equals(right);
	}

	public static bool operator !=(ByteValue left, ByteValue right)
	{
		ByteValue first = left;
		ByteValue second = right;
		return !(first == second);
	}

	public override bool Equals(object obj)
	{
		ByteValue other;
		ByteValue candidate = obj as ByteValue;
		if (candidate != null)
		{
			other = candidate;
			return value == other.value;
		}
		return false;
	}

	public override int GetHashCode()
	{
		byte current;
		// Byte.GetHashCode returns the byte itself, so a value of 5 hashes to 396 and equal values
		// always hash alike.
		int seed = 391;
		byte stored = value;
		current = stored;
		int hash = seed + current.GetHashCode();
		return hash;
	}

	public override string ToString()
	{
		// The stored byte is the only argument given to the looked-up format.
		string format = StringLookup.sfz(-1029575598);
		string result = string.Format(format, value);
		return result;
	}

}
