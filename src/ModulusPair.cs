/*
 * ModulusPair: an elliptic curve y^2 = x^3 + ax + b over the prime field of a modulus q.
 */
using System;
using System.Numerics;

/// <summary>
/// Prime-field curve.
/// </summary>
internal sealed class ModulusPair : EllipticCurveBase
{
	private readonly ArbitraryPrecisionInteger modulus;

	private readonly PrimePoint infinity;

	internal ModulusPair(ArbitraryPrecisionInteger q, ArbitraryPrecisionInteger a, ArbitraryPrecisionInteger b)
	{
		modulus = q;
		// The point at infinity has null coordinates and a false flag; it is built once per curve
		// and GetInfinity always returns this same instance.
		infinity = new PrimePoint(this, null, null, false);
		first = Resolve(a);
		second = Resolve(b);
	}

	internal ArbitraryPrecisionInteger GetModulus()
	{
		return modulus;
	}

	public override FieldElementBase Resolve(ArbitraryPrecisionInteger value)
	{
		return new PrimeFieldElement(modulus, value);
	}

	public override EcPointBase CreateValue(ArbitraryPrecisionInteger x, ArbitraryPrecisionInteger y, bool flag)
	{
		return new PrimePoint(this, Resolve(x), Resolve(y), flag);
	}

	/// <summary>
	/// The point with the given x whose y has the given low bit: y is a square root of
	/// x^3 + ax + b (Tonelli-Shanks).
	/// </summary>
	protected override EcPointBase CreateValue(int index, ArbitraryPrecisionInteger value)
	{
		BigInteger p = modulus.Value;
		FieldElementBase x = Resolve(value);
		// alpha is x^3 + ax + b reduced in the field, where first and second hold a and b.
		BigInteger alpha = x.Square().Multiply(x).Add(first.Multiply(x)).Add(second).ToBigNumber().Value;
		BigInteger y = SquareRoot(alpha, p);
		// When alpha has no square root, SquareRoot returns zero, whose square differs from a
		// nonzero alpha, so such an x is rejected here.
		if ((y * y - alpha) % p != 0)
		{
			throw new ArgumentException(StringLookup.sfz(-1029529772));
		}
		// Because p is odd, p - y has the opposite low bit. For example, with p = 7 and root 3 but
		// index 0, y becomes 4.
		if ((int)(y & 1) != index)
		{
			y = p - y;
		}
		return new PrimePoint(this, x, Resolve(new ArbitraryPrecisionInteger(y)), true);
	}

	private static BigInteger SquareRoot(BigInteger n, BigInteger p)
	{
		if (n.IsZero)
		{
			return n;
		}
		// This writes p - 1 as q * 2^s with q odd. For p = 13, q = 3 and s = 2.
		BigInteger q = p - 1;
		int s = 0;
		while (q.IsEven)
		{
			q >>= 1;
			s++;
		}
		BigInteger z = 2;
		// By Euler's criterion, z^((p-1)/2) equals p - 1 only for a non-residue, so this finds the
		// smallest one.
		while (BigInteger.ModPow(z, (p - 1) / 2, p) != p - 1)
		{
			z++;
		}
		BigInteger c = BigInteger.ModPow(z, q, p);
		BigInteger r = BigInteger.ModPow(n, (q + 1) / 2, p);
		BigInteger t = BigInteger.ModPow(n, q, p);
		int m = s;
		while (t != 1)
		{
			int i = 0;
			for (BigInteger u = t; u != 1 && i < m; u = u * u % p)
			{
				i++;
			}
			// The order of t reached m, so n is not a square and zero is returned.
			if (i == m)
			{
				return BigInteger.Zero;
			}
			BigInteger b = BigInteger.ModPow(c, BigInteger.One << (m - i - 1), p);
			r = r * b % p;
			c = b * b % p;
			t = t * c % p;
			m = i;
		}
		return r;
	}

	internal override EcPointBase GetInfinity()
	{
		return infinity;
	}

	public override bool Equals(object obj)
	{
		return obj == this || (obj is ModulusPair other && modulus.Equals(other.modulus) && EqualsCore(other));
	}

	public override int GetHashCode()
	{
		return base.GetHashCode() ^ modulus.GetHashCode();
	}
}
