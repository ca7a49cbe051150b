/*
 * ox: an element of the finite field an elliptic curve is defined over (a prime field, OrderedPair,
 * or a binary field, dij): the field operations, and equality by value.
 */

/// <summary>
/// Finite field element.
/// </summary>
internal abstract class ox
{
	/// <summary>
	/// The element as a number (for a binary field, the bits of its polynomial).
	/// </summary>
	internal abstract BigNumber2 ToBigNumber();

	internal abstract ox Add(ox other);

	internal abstract ox Subtract(ox other);

	internal abstract ox Multiply(ox other);

	internal abstract ox Square();

	/// <summary>
	/// The multiplicative inverse (of a non-zero element).
	/// </summary>
	internal abstract ox Invert();

	internal ox Divide(ox other)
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
	protected bool EqualsCore(ox other)
	{
		return ToBigNumber().Equals(other.ToBigNumber());
	}

	public override bool Equals(object obj)
	{
		return obj == this || (obj is ox other && other.GetType() == GetType() && EqualsCore(other));
	}

	public override int GetHashCode()
	{
		return ToBigNumber().GetHashCode();
	}
}
