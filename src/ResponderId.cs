/*
 * ResponderId: the identification of an OCSP responder: its name (tag 1) or the hash of its key (tag 2).
 */

/// <summary>
/// Responder identification (a tagged choice).
/// </summary>
internal sealed class ResponderId : IdentifiedValue
{
	private TaggedObject choice;

	/// <summary>
	/// Reads the choice from the tagged value and returns this reader.
	/// </summary>
	internal ResponderId Read(object obj)
	{
		choice = TaggedObject.GetInstance(obj);
		return this;
	}

	/// <summary>
	/// The responder's name, or null when it is identified by its key hash.
	/// </summary>
	internal ObjectHandle GetName()
	{
		return choice.GetVersion() == 1 ? ObjectHandle.GetInstance(choice.ToEncodedValue()) : null;
	}

	/// <summary>
	/// The hash of the responder's key, or null when it is identified by name.
	/// </summary>
	internal byte[] GetKeyHash()
	{
		return choice.GetVersion() == 2 ? OctetStringValue.GetInstance(choice.ToEncodedValue()).GetOctets() : null;
	}

	public override Asn1ValueBase Identity()
	{
		return choice;
	}
}
