/*
 * Reads a two- or three-item list into a reference number, an offset and a name built from that
 * number. A list of any other length leaves every field null.
 */
#pragma warning disable
internal sealed class ItemReference : IdentifiedValue
{
	internal NodeList rawArgs;

	internal ByteData referenceValue;

	internal TimeValue offsetValue;

	internal X509Extensions locationInfo;

	internal string resolvedName;

	internal ItemReference(NodeList items)
	{
		if (items.GetCount() >= 2 && items.GetCount() <= 3)
		{
			rawArgs = items;
			referenceValue = ByteData.FromObject(items[0]);
			offsetValue = TimeValue.hhs(items[1]);
			resolvedName = EncodedText.DecodeText(referenceValue.GetValue().ToByteArray());
		}
	}

	/// <summary>
	/// The list the reference was read from.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return rawArgs;
	}
}
