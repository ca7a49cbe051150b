/*
 * Reads signer info and signature bytes from the first two items. A third item supplies the number
 * only when exactly three items exist; otherwise the number is ArbitraryPrecisionInteger.One.
 */
#pragma warning disable
internal sealed class MacData : IdentifiedValue
{
	internal DigestInfo signerInfo;

	internal byte[] signatureBytes;

	internal ArbitraryPrecisionInteger timestamp;

	private MacData(NodeList items)
	{
		signerInfo = DigestInfo.GetInstance(items[0]);
		signatureBytes = ((OctetStringValue)items[1]).GetOctets();
		if (items.GetCount() == 3)
		{
			timestamp = ((ByteData)items[2]).GetValue();
		}
		else
		{
			timestamp = ArbitraryPrecisionInteger.One;
		}
	}

	internal static MacData GetInstance(object obj)
	{
		if (obj == null || obj is MacData)
		{
			return (MacData)obj;
		}
		return new MacData(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// SEQUENCE { signerInfo, OCTET STRING, number } (the number left out when it is one, its
	/// default).
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(signerInfo, new OctetStringValue(signatureBytes), timestamp.Equals(ArbitraryPrecisionInteger.One) ? null : new ByteData(timestamp));
	}
}
