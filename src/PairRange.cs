/*
 * Holds the parameters of a curve over a field given by a degree m and up to three reduction
 * terms, together with coefficients a and b, the order and the cofactor. The constructor validates
 * the terms and converts a and b through Resolve. Equality delegates to xel.
 */
using System;

internal sealed partial class PairRange : KeyPairBase
{
	/// <summary>
	/// <b>Initializes a new instance of the PairRange class.</b>
	/// </summary>
	public PairRange(int m, int k1, int k2, int k3, BigNumber2 a, BigNumber2 b, BigNumber2 order, BigNumber2 cofactor)
	{
		fieldDegree = m;
		firstTerm = k1;
		secondTerm = k2;
		thirdTerm = k3;
		curveOrder = order;
		curveCofactor = cofactor;
		infinity = new LinkedPairBase(this, null, null);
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
		return xel(other);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode() ^ fieldDegree ^ firstTerm ^ secondTerm ^ thirdTerm;
	}

	private readonly int fieldDegree;

	private readonly int firstTerm;

	private readonly int secondTerm;

	private readonly int thirdTerm;

	private readonly BigNumber2 curveOrder;

	private readonly BigNumber2 curveCofactor;

	private readonly LinkedPairBase infinity;

	private sbyte tag;

	private BigNumber2[] cache;
}
