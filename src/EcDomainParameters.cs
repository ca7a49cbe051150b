/*
 * Groups an origin, a label, two ArbitraryPrecisionInteger values and a salt. Every argument except the salt is
 * rejected if null, and equality beyond the reference and type checks is left to HasEqualValues.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed partial class EcDomainParameters
{
	internal EllipticCurveBase Origin;

	internal byte[] Salt;

	internal EcPointBase Label;

	internal ArbitraryPrecisionInteger First;

	internal ArbitraryPrecisionInteger Second;

	internal EcDomainParameters(EllipticCurveBase origin, EcPointBase label, ArbitraryPrecisionInteger first, ArbitraryPrecisionInteger second, byte[] salt)
	{
		if (origin == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029543445));
		}
		if (label == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029543660));
		}
		if (first == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029543679));
		}
		if (second == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029543670));
		}
		Origin = origin;
		Label = label;
		First = first;
		Second = second;
		// The salt is the one argument not checked here; it goes through ByteArrayHelper.Clone
		// before being stored.
		Salt = ByteArrayHelper.Clone(salt);
	}

	public override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		EcDomainParameters other = obj as EcDomainParameters;
		if (other == null)
		{
			return false;
		}
		return HasEqualValues(other);
	}

	public override int GetHashCode()
	{
		// XOR ignores order, so swapping First and Second gives the same hash. Two parts with
		// equal hashes cancel each other: 5 ^ 5 is 0.
		return Origin.GetHashCode() ^ Label.GetHashCode() ^ First.GetHashCode() ^ ByteArrayHelper.ComputeHash(Salt) ^ Second.GetHashCode();
	}

	/// <summary>
	/// Same curve, base point, numbers and salt.
	/// </summary>
	private bool HasEqualValues(EcDomainParameters other)
	{
		return Origin.Equals(other.Origin) && Label.Equals(other.Label) && First.Equals(other.First) && Second.Equals(other.Second) && ByteArrayHelper.AreEqual(Salt, other.Salt);
	}

	/// <summary>
	/// The order of the base point.
	/// </summary>
	internal ArbitraryPrecisionInteger GetKey()
	{
		return First;
	}
}
