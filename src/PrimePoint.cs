/*
 * PrimePoint: a point of an elliptic curve y^2 = x^3 + ax + b over a prime field, in affine
 * coordinates: the group law and the point's octet encoding.
 */
using System;

/// <summary>
/// Prime-field curve point.
/// </summary>
internal sealed class PrimePoint : EcPointBase
{
	internal PrimePoint(EllipticCurveBase curve, FieldElementBase x, FieldElementBase y, bool compressed) : base(curve, x, y, compressed)
	{
	}

	private EcPointBase Make(FieldElementBase x, FieldElementBase y)
	{
		return new PrimePoint(encodingInfo, x, y, isLeaf);
	}

	private FieldElementBase Number(int value)
	{
		return encodingInfo.Resolve(ArbitraryPrecisionInteger.ValueOf(value));
	}

	/// <summary>
	/// 0x00 for infinity; 0x02/0x03 (y even/odd) and X when compressed; otherwise 0x04, X and Y.
	/// </summary>
	internal override byte[] EncodeBytes(bool compressed)
	{
		if (IsInfinity())
		{
			return new byte[1];
		}
		int size = (((ModulusPair)encodingInfo).GetModulus().GetSize() + 7) / 8;
		byte[] x = Pad(firstValue.ToBigNumber().ToByteArray(), size);
		if (compressed)
		{
			byte[] result = new byte[size + 1];
			result[0] = (byte)(secondValue.ToBigNumber().Value.IsEven ? 2 : 3);
			Array.Copy(x, 0, result, 1, size);
			return result;
		}
		byte[] full = new byte[2 * size + 1];
		full[0] = 4;
		Array.Copy(x, 0, full, 1, size);
		Array.Copy(Pad(secondValue.ToBigNumber().ToByteArray(), size), 0, full, 1 + size, size);
		return full;
	}

	private static byte[] Pad(byte[] bytes, int size)
	{
		byte[] result = new byte[size];
		int skip = Math.Max(0, bytes.Length - size);
		Array.Copy(bytes, skip, result, size - (bytes.Length - skip), bytes.Length - skip);
		return result;
	}

	/// <summary>
	/// The sum: lambda = (y2 - y1) / (x2 - x1), x3 = lambda^2 - x1 - x2, y3 = lambda (x1 - x3) - y1.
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
		FieldElementBase dx = other.firstValue.Subtract(firstValue);
		FieldElementBase dy = other.secondValue.Subtract(secondValue);
		if (dx.IsZero())
		{
			return dy.IsZero() ? CloneValue() : encodingInfo.GetInfinity();
		}
		FieldElementBase lambda = dy.Divide(dx);
		FieldElementBase x3 = lambda.Square().Subtract(firstValue).Subtract(other.firstValue);
		return Make(x3, lambda.Multiply(firstValue.Subtract(x3)).Subtract(secondValue));
	}

	internal override EcPointBase ApplyWith(EcPointBase other)
	{
		return other.IsInfinity() ? this : MergeWith(other.Normalize());
	}

	/// <summary>
	/// The double: lambda = (3 x^2 + a) / 2y.
	/// </summary>
	internal override EcPointBase CloneValue()
	{
		if (IsInfinity() || secondValue.IsZero())
		{
			return encodingInfo.GetInfinity();
		}
		FieldElementBase lambda = firstValue.Square().Multiply(Number(3)).Add(encodingInfo.GetCoefficientA()).Divide(secondValue.Multiply(Number(2)));
		FieldElementBase x3 = lambda.Square().Subtract(firstValue.Multiply(Number(2)));
		return Make(x3, lambda.Multiply(firstValue.Subtract(x3)).Subtract(secondValue));
	}

	/// <summary>
	/// The negated point, (x, -y).
	/// </summary>
	internal override EcPointBase Normalize()
	{
		return IsInfinity() ? this : Make(firstValue, Number(0).Subtract(secondValue));
	}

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
