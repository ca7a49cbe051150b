/// <summary>
/// Routes equality and hashing through the encoded value that Identity returns. Two objects are
/// equal when they are the same reference, or when their identities are the same instance or
/// compare equal by content. The hash comes from that same identity, so equal objects hash alike.
/// Both overrides are sealed, so subclasses only supply Identity.
/// </summary>
internal abstract class IdentifiedValue : IAsn1Convertible
{
	public sealed override int GetHashCode()
	{
		return this.Identity().ComputeHashCode();
	}

	public sealed override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		IAsn1Convertible other = obj as IAsn1Convertible;
		if (other == null)
		{
			return false;
		}
		Asn1ValueBase mine = this.Identity();
		Asn1ValueBase theirs = other.Identity();
		return mine == theirs || mine.ContentEquals(theirs);
	}

	public abstract Asn1ValueBase Identity();

	/// <summary>
	/// The DER encoding of the value's identity (the encoding name is not consulted: DER is the
	/// only encoding written).
	/// </summary>
	internal byte[] GetEncoded(string encoding)
	{
		return this.Identity().GetEncoded();
	}
}
