/*
 * ArbitraryPrecisionInteger: an immutable arbitrary-precision signed integer for the key, curve and ASN.1 INTEGER
 * records. The arithmetic is done by System.Numerics.BigInteger; this type adds the small named
 * API its callers use (constants, ValueOf, Add/Subtract/ShiftLeft/Negate, radix text and the
 * big-endian two's-complement bytes of a DER INTEGER).
 */
using System;
using System.Numerics;
using System.Text;

/// <summary>
/// Immutable signed integer of any size.
/// </summary>
internal sealed class ArbitraryPrecisionInteger : IComparable<ArbitraryPrecisionInteger>
{
	private readonly BigInteger value;

	internal static readonly ArbitraryPrecisionInteger Zero = new ArbitraryPrecisionInteger(BigInteger.Zero);
	/// <summary>
	/// The value one, used as the default of an optional count (e.g. an iteration count that a
	/// record leaves out).
	/// </summary>
	internal static readonly ArbitraryPrecisionInteger One = new ArbitraryPrecisionInteger(BigInteger.One);
	internal static readonly ArbitraryPrecisionInteger Two = new ArbitraryPrecisionInteger(new BigInteger(2));
	internal static readonly ArbitraryPrecisionInteger Three = new ArbitraryPrecisionInteger(new BigInteger(3));

	internal ArbitraryPrecisionInteger(BigInteger value)
	{
		this.value = value;
	}

	/// <summary>
	/// Reads a big-endian two's-complement byte array, the content of a DER INTEGER.
	/// </summary>
	internal ArbitraryPrecisionInteger(byte[] bytes)
	{
		byte[] little = new byte[bytes.Length];
		for (int i = 0; i < bytes.Length; i++)
		{
			little[i] = bytes[bytes.Length - 1 - i];
		}
		value = new BigInteger(little);
	}

	internal static ArbitraryPrecisionInteger ValueOf(long number)
	{
		return new ArbitraryPrecisionInteger(new BigInteger(number));
	}

	internal static ArbitraryPrecisionInteger hes(int number)
	{
		return ValueOf(number);
	}

	internal BigInteger Value => value;

	internal ArbitraryPrecisionInteger Add(ArbitraryPrecisionInteger other) => new ArbitraryPrecisionInteger(value + other.value);

	internal ArbitraryPrecisionInteger Subtract(ArbitraryPrecisionInteger other) => new ArbitraryPrecisionInteger(value - other.value);

	internal ArbitraryPrecisionInteger Negate() => new ArbitraryPrecisionInteger(-value);

	/// <summary>
	/// Multiplies by 2^count (a negative count shifts right, rounding toward minus infinity).
	/// </summary>
	internal ArbitraryPrecisionInteger ShiftLeft(int count) => new ArbitraryPrecisionInteger(value << count);

	/// <summary>
	/// -1, 0 or 1.
	/// </summary>
	internal int GetSign() => value.Sign;

	/// <summary>
	/// The low 32 bits of the value.
	/// </summary>
	internal int ToInt32() => (int)(uint)(value & uint.MaxValue);

	internal int IntValue() => ToInt32();

	/// <summary>
	/// The number of bits of the magnitude (0 for zero).
	/// </summary>
	internal int GetSize()
	{
		int bits = 0;
		for (BigInteger rest = BigInteger.Abs(value); !rest.IsZero; rest >>= 1)
		{
			bits++;
		}
		return bits;
	}

	public int CompareTo(ArbitraryPrecisionInteger other) => value.CompareTo(other.value);

	public override bool Equals(object obj) => obj is ArbitraryPrecisionInteger other && value.Equals(other.value);

	public override int GetHashCode() => value.GetHashCode();

	public override string ToString() => value.ToString();

	/// <summary>
	/// Writes the value in the given radix (2 to 36), lower-case digits, with a leading '-' when
	/// negative.
	/// </summary>
	internal string ToString(int radix)
	{
		if (radix < 2 || radix > 36)
		{
			throw new ArgumentOutOfRangeException(nameof(radix));
		}
		if (value.IsZero)
		{
			return "0";
		}
		BigInteger rest = BigInteger.Abs(value);
		StringBuilder digits = new StringBuilder();
		while (!rest.IsZero)
		{
			int digit = (int)(rest % radix);
			digits.Insert(0, (char)(digit < 10 ? '0' + digit : 'a' + digit - 10));
			rest /= radix;
		}
		if (value.Sign < 0)
		{
			digits.Insert(0, '-');
		}
		return digits.ToString();
	}

	/// <summary>
	/// The shortest big-endian two's-complement bytes of the value (the content of a DER INTEGER).
	/// </summary>
	internal byte[] ToByteArray()
	{
		byte[] little = value.ToByteArray();
		Array.Reverse(little);
		return little;
	}

	/// <summary>
	/// The value shifted right (an arithmetic shift: the floor of value / 2^count).
	/// </summary>
	internal ArbitraryPrecisionInteger ShiftRight(int count) => new ArbitraryPrecisionInteger(value >> count);
}
