/*
 * cnv: the signer identifier of a signer (od): either an issuer name with a serial number (a
 * sequence, read by PairedValue) or a [0] tagged subject key identifier (an octet string).
 */
using System;

internal sealed class cnv
{
	private readonly IdentifiedValue id;

	private cnv(IdentifiedValue id)
	{
		this.id = id;
	}

	/// <summary>
	/// obj itself when it is a cnv, otherwise a cnv over the encoded value; null stays null.
	/// </summary>
	internal static cnv GetInstance(object obj)
	{
		if (obj == null || obj is cnv)
		{
			return (cnv)obj;
		}
		if (obj is IdentifiedValue value)
		{
			return new cnv(value);
		}
		throw new ArgumentException(StringLookup.Get(-1029555890));
	}

	/// <summary>
	/// True when the identifier is the tagged subject key identifier.
	/// </summary>
	internal bool wnd()
	{
		return id is TaggedObject;
	}

	/// <summary>
	/// The identifier as it was read: the tagged key identifier or the issuer-and-serial sequence.
	/// </summary>
	internal IdentifiedValue anns()
	{
		return id;
	}
}
