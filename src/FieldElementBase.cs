/*
 * FieldElementBase: an element of the finite field an elliptic curve is defined over (a prime field, PrimeFieldElement,
 * or a binary field, BinaryFieldElement): the field operations, and equality by value.
 */

/// <summary>
/// Finite field element.
/// </summary>
internal abstract class FieldElementBase
{
	/// <summary>
	/// The element as a number (for a binary field, the bits of its polynomial).
	/// </summary>
	internal abstract ArbitraryPrecisionInteger ToBigNumber();

	internal abstract FieldElementBase Add(FieldElementBase other);

	internal abstract FieldElementBase Subtract(FieldElementBase other);

	internal abstract FieldElementBase Multiply(FieldElementBase other);

	internal abstract FieldElementBase Square();

	/// <summary>
	/// The multiplicative inverse (of a non-zero element).
	/// </summary>
	internal abstract FieldElementBase Invert();

	internal FieldElementBase Divide(FieldElementBase other)
	{
		return Multiply(other.Invert());
	}

	internal bool IsZero()
	{
		return ToBigNumber().GetSign() == 0;
	}

	/// <summary>
	/// Equal value, for elements of the same kind.
	/// </summary>
	protected bool EqualsCore(FieldElementBase other)
	{
		return ToBigNumber().Equals(other.ToBigNumber());
	}

	public override bool Equals(object obj)
	{
		return obj == this || (obj is FieldElementBase other && other.GetType() == GetType() && EqualsCore(other));
	}

	public override int GetHashCode()
	{
		return ToBigNumber().GetHashCode();
	}
}
