/*
 * BinaryFieldPointBase: a point of an elliptic curve over a binary field, in affine coordinates: the group law
 * (addition, doubling, negation, multiplication by a number) and the point's octet encoding.
 */
using System;

/// <summary>
/// Binary-field curve point arithmetic.
/// </summary>
internal abstract class BinaryFieldPointBase : EcPointBase
{
	protected BinaryFieldPointBase(EllipticCurveBase keyPair, FieldElementBase first, FieldElementBase second, bool leaf) : base(keyPair, first, second, leaf)
	{
	}

	private EcPointBase Make(FieldElementBase x, FieldElementBase y)
	{
		return encodingInfo.CreateValue(x.ToBigNumber(), y.ToBigNumber(), isLeaf);
	}

	/// <summary>
	/// 0x00 for infinity; otherwise 0x02/0x03 and X (the low bit of y/x chosen by the last byte
	/// of the prefix) when compressed, or 0x04, X and Y.
	/// </summary>
	internal override byte[] EncodeBytes(bool compressed)
	{
		if (IsInfinity())
		{
			return new byte[1];
		}
		byte[] x = Pad(firstValue.ToBigNumber().ToByteArray());
		if (compressed)
		{
			bool bit = !firstValue.IsZero() && ((BinaryFieldElement)secondValue.Divide(firstValue)).TestBitZero();
			byte[] result = new byte[x.Length + 1];
			result[0] = (byte)(bit ? 3 : 2);
			Array.Copy(x, 0, result, 1, x.Length);
			return result;
		}
		byte[] y = Pad(secondValue.ToBigNumber().ToByteArray());
		byte[] full = new byte[x.Length + y.Length + 1];
		full[0] = 4;
		Array.Copy(x, 0, full, 1, x.Length);
		Array.Copy(y, 0, full, 1 + x.Length, y.Length);
		return full;
	}

	/// <summary>
	/// The big-endian bytes at the field's byte length.
	/// </summary>
	private byte[] Pad(byte[] bytes)
	{
		int size = (FieldBits() + 7) / 8;
		byte[] result = new byte[size];
		int skip = Math.Max(0, bytes.Length - size);
		Array.Copy(bytes, skip, result, size - (bytes.Length - skip), bytes.Length - skip);
		return result;
	}

	private int FieldBits()
	{
		return ((BinaryFieldElement)encodingInfo.GetCoefficientA()).GetFieldSize();
	}

	/// <summary>
	/// The sum of two points.
	/// </summary>
	internal override EcPointBase MergeWith(EcPointBase other)
	{
		if (IsInfinity())
		{
			return other;
		}
		if (other.IsInfinity())
		{
			return this;
		}
		FieldElementBase dx = firstValue.Add(other.firstValue);
		FieldElementBase dy = secondValue.Add(other.secondValue);
		if (dx.IsZero())
		{
			return dy.IsZero() ? CloneValue() : encodingInfo.GetInfinity();
		}
		FieldElementBase lambda = dy.Divide(dx);
		FieldElementBase x3 = lambda.Square().Add(lambda).Add(dx).Add(encodingInfo.GetCoefficientA());
		FieldElementBase y3 = lambda.Multiply(firstValue.Add(x3)).Add(x3).Add(secondValue);
		return Make(x3, y3);
	}

	/// <summary>
	/// The difference of two points.
	/// </summary>
	internal override EcPointBase ApplyWith(EcPointBase other)
	{
		return other.IsInfinity() ? this : MergeWith(other.Normalize());
	}

	/// <summary>
	/// The point doubled.
	/// </summary>
	internal override EcPointBase CloneValue()
	{
		if (IsInfinity())
		{
			return this;
		}
		if (firstValue.IsZero())
		{
			return encodingInfo.GetInfinity();
		}
		FieldElementBase lambda = firstValue.Add(secondValue.Divide(firstValue));
		FieldElementBase x3 = lambda.Square().Add(lambda).Add(encodingInfo.GetCoefficientA());
		FieldElementBase one = encodingInfo.Resolve(ArbitraryPrecisionInteger.One);
		FieldElementBase y3 = firstValue.Square().Add(lambda.Add(one).Multiply(x3));
		return Make(x3, y3);
	}

	/// <summary>
	/// The negated point, (x, x + y).
	/// </summary>
	internal override EcPointBase Normalize()
	{
		return IsInfinity() ? this : Make(firstValue, firstValue.Add(secondValue));
	}

	/// <summary>
	/// The point times a number, by doubling and adding over its bits.
	/// </summary>
	internal override EcPointBase ReadFrom(ArbitraryPrecisionInteger value)
	{
		System.Numerics.BigInteger k = System.Numerics.BigInteger.Abs(value.Value);
		EcPointBase result = encodingInfo.GetInfinity();
		EcPointBase addend = this;
		for (; !k.IsZero; k >>= 1)
		{
			if (!k.IsEven)
			{
				result = result.MergeWith(addend);
			}
			addend = addend.CloneValue();
		}
		return value.GetSign() < 0 ? result.Normalize() : result;
	}
}
