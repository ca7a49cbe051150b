internal sealed partial class EcPrivateKey : EcKeyBase
{
	private readonly ArbitraryPrecisionInteger value;

	/// <summary>
	/// Both constructors pass true and their third argument to EcKeyBase before rejecting a null number,
	/// so the base constructor runs even when this one then throws.
	/// </summary>
	public EcPrivateKey(string name, ArbitraryPrecisionInteger number, EcDomainParameters credentials)
		: base(name, true, credentials)
	{
		if (number == null)
		{
			throw new System.ArgumentNullException(StringLookup.sfz(-1029550662));
		}
		value = number;
	}

	public EcPrivateKey(string name, ArbitraryPrecisionInteger number, ObjectIdentifier identifier)
		: base(name, true, identifier)
	{
		if (number == null)
		{
			throw new System.ArgumentNullException(StringLookup.sfz(-1029550681));
		}
		value = number;
	}

	public override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		EcPrivateKey other = obj as EcPrivateKey;
		if (other == null)
		{
			return false;
		}
		return HasEqualValues(other);
	}

	private bool HasEqualValues(EcPrivateKey other)
	{
		return value.Equals(other.value) && base.HasEqualValues(other);
	}

	public override int GetHashCode()
	{
		// Combines the number's hash with the base hash by XOR; equality beyond the reference and
		// type checks is left to HasEqualValues.
		return value.GetHashCode() ^ base.GetHashCode();
	}
}
