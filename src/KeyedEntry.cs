internal sealed partial class KeyedEntry : EcKeyBase
{
	private readonly ArbitraryPrecisionInteger value;

	/// <summary>
	/// Both constructors pass true and their third argument to EcKeyBase before rejecting a null number,
	/// so the base constructor runs even when this one then throws.
	/// </summary>
	public KeyedEntry(string name, ArbitraryPrecisionInteger number, CredentialPair credentials)
		: base(name, true, credentials)
	{
		if (number == null)
		{
			throw new System.ArgumentNullException(StringLookup.sfz(-1029550662));
		}
		value = number;
	}

	public KeyedEntry(string name, ArbitraryPrecisionInteger number, ObjectIdentifier identifier)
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
		KeyedEntry other = obj as KeyedEntry;
		if (other == null)
		{
			return false;
		}
		return sfl(other);
	}

	private bool sfl(KeyedEntry other)
	{
		return value.Equals(other.value) && base.sfl(other);
	}

	public override int GetHashCode()
	{
		// Combines the number's hash with the base hash by XOR; equality beyond the reference and
		// type checks is left to sfl.
		return value.GetHashCode() ^ base.GetHashCode();
	}
}
