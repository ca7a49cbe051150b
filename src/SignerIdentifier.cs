/*
 * SignerIdentifier: the signer identifier of a signer (CmsSignerInfo): either an issuer name with a serial number (a
 * sequence, read by PairedValue) or a [0] tagged subject key identifier (an octet string).
 */
using System;

internal sealed class SignerIdentifier
{
	private readonly IdentifiedValue id;

	private SignerIdentifier(IdentifiedValue id)
	{
		this.id = id;
	}

	/// <summary>
	/// obj itself when it is a SignerIdentifier, otherwise a SignerIdentifier over the encoded value; null stays null.
	/// </summary>
	internal static SignerIdentifier GetInstance(object obj)
	{
		if (obj == null || obj is SignerIdentifier)
		{
			return (SignerIdentifier)obj;
		}
		if (obj is IdentifiedValue value)
		{
			return new SignerIdentifier(value);
		}
		throw new ArgumentException(StringLookup.Get(-1029555890));
	}

	/// <summary>
	/// True when the identifier is the tagged subject key identifier.
	/// </summary>
	internal bool IsSubjectKeyIdentifier()
	{
		return id is TaggedObject;
	}

	/// <summary>
	/// The identifier as it was read: the tagged key identifier or the issuer-and-serial sequence.
	/// </summary>
	internal IdentifiedValue GetIdentifier()
	{
		return id;
	}
}
