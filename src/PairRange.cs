/*
 * Holds the parameters of a curve over a field given by a degree m and up to three reduction
 * terms, together with coefficients a and b, the order and the cofactor. The constructor validates
 * the terms and converts a and b through Resolve. Equality delegates to IsSameCurve.
 */
using System;

internal sealed partial class PairRange : EllipticCurveBase
{
	/// <summary>
	/// <b>Initializes a new instance of the PairRange class.</b>
	/// </summary>
	/// <summary>
	/// A curve whose order and cofactor are not given.
	/// </summary>
	public PairRange(int m, int k1, int k2, int k3, ArbitraryPrecisionInteger a, ArbitraryPrecisionInteger b) : this(m, k1, k2, k3, a, b, null, null)
	{
	}

	public PairRange(int m, int k1, int k2, int k3, ArbitraryPrecisionInteger a, ArbitraryPrecisionInteger b, ArbitraryPrecisionInteger order, ArbitraryPrecisionInteger cofactor)
	{
		fieldDegree = m;
		firstTerm = k1;
		secondTerm = k2;
		thirdTerm = k3;
		curveOrder = order;
		curveCofactor = cofactor;
		infinity = new BinaryFieldPoint(this, null, null);
		// k1 must be nonzero. Either k2 and k3 are both zero, or k1 < k2 < k3; for example (2, 0,
		// 0) and (1, 2, 5) pass, while (1, 0, 3) and (2, 2, 5) throw.
		if (k1 == 0)
		{
			throw new ArgumentException(StringLookup.sfz(-1029529772));
		}
		if (k2 == 0)
		{
			if (k3 != 0)
			{
				throw new ArgumentException(StringLookup.sfz(-1029529743));
			}
		}
		else
		{
			if (k2 <= k1)
			{
				throw new ArgumentException(StringLookup.sfz(-1029529957));
			}
			if (k3 <= k2)
			{
				throw new ArgumentException(StringLookup.sfz(-1029529923));
			}
		}
		// The coefficients are resolved only after the terms have passed validation.
		first = Resolve(a);
		second = Resolve(b);
	}

	public override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		PairRange other = obj as PairRange;
		if (other == null)
		{
			return false;
		}
		return IsSameCurve(other);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode() ^ fieldDegree ^ firstTerm ^ secondTerm ^ thirdTerm;
	}

	private readonly int fieldDegree;

	private readonly int firstTerm;

	private readonly int secondTerm;

	private readonly int thirdTerm;

	private readonly ArbitraryPrecisionInteger curveOrder;

	private readonly ArbitraryPrecisionInteger curveCofactor;

	private readonly BinaryFieldPoint infinity;

	private sbyte tag;

	private ArbitraryPrecisionInteger[] cache;

	public override FieldElementBase Resolve(ArbitraryPrecisionInteger value)
	{
		return new BinaryFieldElement(fieldDegree, firstTerm, secondTerm, thirdTerm, value);
	}

	public override EcPointBase CreateValue(ArbitraryPrecisionInteger x, ArbitraryPrecisionInteger y, bool flag)
	{
		return new BinaryFieldPoint(this, Resolve(x), Resolve(y), flag);
	}

	/// <summary>
	/// The point with the given x whose y/x has low bit index (a compressed point): y is x times
	/// a root z of z^2 + z = x + a + b/x^2; for x = 0, y is the square root of b.
	/// </summary>
	protected override EcPointBase CreateValue(int index, ArbitraryPrecisionInteger value)
	{
		BinaryFieldElement x = (BinaryFieldElement)Resolve(value);
		FieldElementBase y;
		if (x.IsZero())
		{
			y = ((BinaryFieldElement)second).Sqrt();
		}
		else
		{
			BinaryFieldElement beta = (BinaryFieldElement)x.Add(first).Add(second.Multiply(x.Square().Invert()));
			BinaryFieldElement z = beta.SolveQuadratic();
			if (z == null)
			{
				throw new ArgumentException(StringLookup.sfz(-1029529772));
			}
			if (z.TestBitZero() != (index == 1))
			{
				z = (BinaryFieldElement)z.Add(Resolve(ArbitraryPrecisionInteger.One));
			}
			y = x.Multiply(z);
		}
		return new BinaryFieldPoint(this, x, y, true);
	}

	internal override EcPointBase GetInfinity()
	{
		return infinity;
	}

	/// <summary>
	/// Same field and coefficients.
	/// </summary>
	private bool IsSameCurve(PairRange other)
	{
		return fieldDegree == other.fieldDegree && firstTerm == other.firstTerm && secondTerm == other.secondTerm && thirdTerm == other.thirdTerm && EqualsCore(other);
	}
}
