/*
 * RsaKeyParameters: an RSA key: the modulus and one exponent (the public one, or the private one for a private
 * key). Keys are equal when both numbers and the private flag agree.
 */
/// <summary>
/// RSA key parameters.
/// </summary>
internal class RsaKeyParameters : FlaggedKey
{
	private readonly ArbitraryPrecisionInteger modulus;

	private readonly ArbitraryPrecisionInteger exponent;

	internal RsaKeyParameters(bool isPrivate, ArbitraryPrecisionInteger modulus, ArbitraryPrecisionInteger exponent) : base(isPrivate)
	{
		this.modulus = modulus;
		this.exponent = exponent;
	}

	/// <summary>
	/// The modulus.
	/// </summary>
	internal ArbitraryPrecisionInteger GetModulus()
	{
		return modulus;
	}

	/// <summary>
	/// The exponent.
	/// </summary>
	internal ArbitraryPrecisionInteger GetExponent()
	{
		return exponent;
	}

	protected override bool IsSameAs(FlaggedKey other)
	{
		return other is RsaKeyParameters key && base.IsSameAs(other) && modulus.Equals(key.modulus) && exponent.Equals(key.exponent);
	}

	public override int GetHashCode()
	{
		return modulus.GetHashCode() ^ exponent.GetHashCode() ^ base.GetHashCode();
	}
}
