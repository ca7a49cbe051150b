/*
 * EnvelopeData: the identification of a certificate in a status request or response: the hash
 * algorithm, the hashes of the issuer's name and key, and the certificate's serial number.
 */

/// <summary>
/// SEQUENCE { hash algorithm, issuer name hash, issuer key hash, serial number }.
/// </summary>
internal sealed class EnvelopeData : IdentifiedValue
{
	private readonly SequenceNode algorithm;

	private readonly OctetStringValue nameHash;

	private readonly OctetStringValue keyHash;

	private readonly ByteData serial;

	internal EnvelopeData(SequenceNode algorithm, OctetStringValue nameHash, OctetStringValue keyHash, ByteData serial)
	{
		this.algorithm = algorithm;
		this.nameHash = nameHash;
		this.keyHash = keyHash;
		this.serial = serial;
	}

	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(algorithm, nameHash, keyHash, serial);
	}

	internal static EnvelopeData GetInstance(object obj)
	{
		if (obj == null || obj is EnvelopeData)
		{
			return (EnvelopeData)obj;
		}
		NodeList list = NodeList.GetInstance(obj);
		return new EnvelopeData(SequenceNode.GetInstance(list[0]), OctetStringValue.GetInstance(list[1]), OctetStringValue.GetInstance(list[2]), ByteData.FromObject(list[3]));
	}

	/// <summary>
	/// The certificate's serial number.
	/// </summary>
	internal ByteData GetSerialNumber()
	{
		return serial;
	}
}
