/*
 * BinaryFieldElement: an element of a binary field GF(2^m), a polynomial over GF(2) of degree below m kept as
 * the bits of a number, reduced by x^m + x^k3 + x^k2 + x^k1 + 1 (k2 = k3 = 0 for a trinomial).
 */
using System;
using System.Numerics;

/// <summary>
/// Binary field element.
/// </summary>
internal sealed class BinaryFieldElement : FieldElementBase
{
	private readonly int m;

	private readonly int k1;

	private readonly int k2;

	private readonly int k3;

	private readonly BigInteger x;

	internal BinaryFieldElement(int m, int k1, int k2, int k3, ArbitraryPrecisionInteger x)
	{
		if (x.GetSign() < 0 || (x.Value >> m) != 0)
		{
			throw new ArgumentException(nameof(x));
		}
		this.m = m;
		this.k1 = k1;
		this.k2 = k2;
		this.k3 = k3;
		this.x = x.Value;
	}

	private BinaryFieldElement Make(BigInteger value)
	{
		return new BinaryFieldElement(m, k1, k2, k3, new ArbitraryPrecisionInteger(Reduce(value)));
	}

	/// <summary>
	/// Throws unless both are elements of the same binary field.
	/// </summary>
	internal static void CheckSameField(FieldElementBase a, FieldElementBase b)
	{
		BinaryFieldElement first = a as BinaryFieldElement;
		BinaryFieldElement second = b as BinaryFieldElement;
		if (first == null || second == null || first.m != second.m || first.k1 != second.k1 || first.k2 != second.k2 || first.k3 != second.k3)
		{
			throw new ArgumentException(StringLookup.sfz(-1029529772));
		}
	}

	private BigInteger Reduce(BigInteger value)
	{
		BigInteger modulus = (BigInteger.One << m) | (BigInteger.One << k1) | BigInteger.One;
		if (k2 != 0)
		{
			modulus |= (BigInteger.One << k2) | (BigInteger.One << k3);
		}
		for (int bit = Degree(value); bit >= m; bit = Degree(value))
		{
			value ^= modulus << (bit - m);
		}
		return value;
	}

	private static int Degree(BigInteger value)
	{
		int degree = -1;
		for (BigInteger rest = value; !rest.IsZero; rest >>= 1)
		{
			degree++;
		}
		return degree;
	}

	internal override ArbitraryPrecisionInteger ToBigNumber()
	{
		return new ArbitraryPrecisionInteger(x);
	}

	/// <summary>
	/// The field's degree m.
	/// </summary>
	internal int GetFieldSize()
	{
		return m;
	}

	internal bool TestBitZero()
	{
		return !x.IsEven;
	}

	internal override FieldElementBase Add(FieldElementBase other)
	{
		return Make(x ^ ((BinaryFieldElement)other).x);
	}

	internal override FieldElementBase Subtract(FieldElementBase other)
	{
		return Add(other);
	}

	/// <summary>
	/// Carry-less product, then reduction.
	/// </summary>
	internal override FieldElementBase Multiply(FieldElementBase other)
	{
		BigInteger a = x;
		BigInteger b = ((BinaryFieldElement)other).x;
		BigInteger product = BigInteger.Zero;
		for (int shift = 0; !b.IsZero; shift++, b >>= 1)
		{
			if (!b.IsEven)
			{
				product ^= a << shift;
			}
		}
		return Make(product);
	}

	internal override FieldElementBase Square()
	{
		return Multiply(this);
	}

	/// <summary>
	/// a^(2^m - 2): a^(2^k - 1) is built by k - 1 steps of squaring and multiplying by a.
	/// </summary>
	internal override FieldElementBase Invert()
	{
		FieldElementBase result = this;
		for (int i = 1; i < m - 1; i++)
		{
			result = result.Square().Multiply(this);
		}
		return result.Square();
	}

	/// <summary>
	/// The square root, a^(2^(m-1)).
	/// </summary>
	internal FieldElementBase Sqrt()
	{
		FieldElementBase result = this;
		for (int i = 1; i < m; i++)
		{
			result = result.Square();
		}
		return result;
	}

	/// <summary>
	/// A solution z of z^2 + z = this for odd m (the half-trace), or null when there is none.
	/// </summary>
	internal BinaryFieldElement SolveQuadratic()
	{
		FieldElementBase z = this;
		for (int i = 1; i <= (m - 1) / 2; i++)
		{
			z = z.Square().Square().Add(this);
		}
		return z.Square().Add(z).Equals(this) ? (BinaryFieldElement)z : null;
	}
}
