/*
 * Abstract base for values made of a required key-pair setting, two components and a leaf flag.
 * Subclasses provide encoding, merging, applying, cloning, normalizing and reading, while equality
 * and hashing are fixed here.
 */
using System;

#pragma warning disable
internal abstract partial class EcPointBase
{
	internal readonly EllipticCurveBase encodingInfo;

	internal readonly FieldElementBase firstValue;

	internal readonly FieldElementBase secondValue;

	internal readonly bool isLeaf;

	internal PrecomputedPointData attributes;

	internal dgq ownerTag;

	protected internal EcPointBase(EllipticCurveBase keyPair, FieldElementBase first, FieldElementBase second, bool leaf)
	{
		if (keyPair == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms「Ms After Ms「Ms");
		}
		encodingInfo = keyPair;
		firstValue = first;
		secondValue = second;
		isLeaf = leaf;
	}

	internal abstract byte[] EncodeBytes(bool compressed);

	internal abstract EcPointBase MergeWith(EcPointBase other);

	internal abstract EcPointBase ApplyWith(EcPointBase other);

	internal abstract EcPointBase CloneValue();

	internal abstract EcPointBase Normalize();

	internal abstract EcPointBase ReadFrom(ArbitraryPrecisionInteger value);

	public override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		EcPointBase other = obj as EcPointBase;
		if (other == null)
		{
			return false;
		}
		// When IsInfinity() holds here, equality depends only on IsInfinity() also holding for the other, not
		// on the components.
		if (IsInfinity())
		{
			return other.IsInfinity();
		}
		return firstValue.Equals(other.firstValue) && secondValue.Equals(other.secondValue);
	}

	public override int GetHashCode()
	{
		if (IsInfinity())
		{
			// Every instance where IsInfinity() holds hashes to 0, which matches Equals treating all
			// such instances as equal.
			return 0;
		}
		return firstValue.GetHashCode() ^ secondValue.GetHashCode();
	}

	/// <summary>
	/// The point at infinity (the group's neutral element) has no coordinates.
	/// </summary>
	internal bool IsInfinity()
	{
		return firstValue == null && secondValue == null;
	}
}
