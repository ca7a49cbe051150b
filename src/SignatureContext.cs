/*
 * Collects the parts of a signed structure from info. It unpacks the content into a KeyedSequence,
 * copies two nodes, two collections and the raw bytes, and keeps the given object identifier and
 * bitmap.
 */
using System;

internal sealed class SignatureContext
{
	/// <summary>
	/// <b>Initializes a new instance of the SignatureContext class.</b>
	/// </summary>
	internal SignatureContext(CmsSignerInfo info, ObjectIdentifier objectId, Bitmap bitmap)
	{
		this.info = info;
		sequence = new KeyedSequence();
		this.objectId = objectId;
		try
		{
			SignerIdentifier content = info.GetSignerIdentifier();
			// When IsSubjectKeyIdentifier() is true the content is read as a single octet string that adds one value;
			// otherwise a paired value adds two.
			if (content.IsSubjectKeyIdentifier())
			{
				OctetStringValue octetString = OctetStringValue.GetInstance(content.GetIdentifier());
				sequence.SetKeyIdentifier(octetString.GetOctets());
			}
			else
			{
				PairedValue pairedValue = PairedValue.GetInstance(content.GetIdentifier());
				sequence.SetIssuer(pairedValue.GetIssuer());
				sequence.SetSerialNumber(pairedValue.GetSerialNumber().GetValue());
			}
		}
		catch (Exception)
		{
			// Any failure while unpacking, whatever its type, is rethrown as an ArgumentException
			// with a fixed message, so the original exception is not carried along.
			throw new ArgumentException(StringLookup.sfz(-1029561638));
		}
		firstNode = info.GetDigestAlgorithm();
		firstCollection = info.GetSignedAttributes();
		secondCollection = info.GetUnsignedAttributes();
		secondNode = info.his();
		bytes = info.GetSignature().GetOctets();
		this.bitmap = bitmap;
	}

	private KeyedSequence sequence;

	private CmsSignerInfo info;

	private SequenceNode firstNode;

	private SequenceNode secondNode;

	private readonly Asn1Set firstCollection;

	private readonly Asn1Set secondCollection;

	private Bitmap bitmap;

	private byte[] bytes;

	private ObjectIdentifier objectId;

	private GroupedEntries groups;
}
