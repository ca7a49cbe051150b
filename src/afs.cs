/*
 * afs: an RSA key: the modulus and one exponent (the public one, or the private one for a private
 * key). Keys are equal when both numbers and the private flag agree.
 */
/// <summary>
/// RSA key parameters.
/// </summary>
internal class afs : FlaggedKey
{
	private readonly BigNumber2 modulus;

	private readonly BigNumber2 exponent;

	internal afs(bool isPrivate, BigNumber2 modulus, BigNumber2 exponent) : base(isPrivate)
	{
		this.modulus = modulus;
		this.exponent = exponent;
	}

	/// <summary>
	/// The modulus.
	/// </summary>
	internal BigNumber2 kkc()
	{
		return modulus;
	}

	/// <summary>
	/// The exponent.
	/// </summary>
	internal BigNumber2 kkd()
	{
		return exponent;
	}

	protected override bool IsSameAs(FlaggedKey other)
	{
		return other is afs key && base.IsSameAs(other) && modulus.Equals(key.modulus) && exponent.Equals(key.exponent);
	}

	public override int GetHashCode()
	{
		return modulus.GetHashCode() ^ exponent.GetHashCode() ^ base.GetHashCode();
	}
}
