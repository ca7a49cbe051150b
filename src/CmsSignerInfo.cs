/*
 * CmsSignerInfo: one signer of a signed structure, read from its sequence: version, signer identifier (SignerIdentifier),
 * digest algorithm, [0] IMPLICIT signed attributes (optional), signature algorithm, signature
 * (OCTET STRING), [1] IMPLICIT unsigned attributes (optional). SignatureContext reads its parts.
 */
using System.Collections;

internal sealed class CmsSignerInfo
{
	private readonly SignerIdentifier identifier;

	private readonly SequenceNode digestAlgorithm;

	private readonly Asn1Set signedAttributes;

	private readonly SequenceNode signatureAlgorithm;

	private readonly OctetStringValue signature;

	private readonly Asn1Set unsignedAttributes;

	internal CmsSignerInfo(NodeList nodes)
	{
		IEnumerator enumerator = nodes.GetEnumerator();
		// The first element is the version, which nothing reads.
		enumerator.MoveNext();
		enumerator.MoveNext();
		identifier = SignerIdentifier.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		digestAlgorithm = SequenceNode.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		// The signed attributes are present only as a tagged element before the signature
		// algorithm.
		if (enumerator.Current is TaggedObject tagged)
		{
			signedAttributes = Asn1Set.GetInstance(tagged, false);
			enumerator.MoveNext();
		}
		signatureAlgorithm = SequenceNode.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		signature = OctetStringValue.GetInstance(enumerator.Current);
		if (enumerator.MoveNext())
		{
			unsignedAttributes = Asn1Set.GetInstance((TaggedObject)enumerator.Current, false);
		}
	}

	internal SignerIdentifier GetSignerIdentifier()
	{
		return identifier;
	}

	internal Asn1Set GetSignedAttributes()
	{
		return signedAttributes;
	}

	internal SequenceNode GetDigestAlgorithm()
	{
		return digestAlgorithm;
	}

	internal OctetStringValue GetSignature()
	{
		return signature;
	}

	internal Asn1Set GetUnsignedAttributes()
	{
		return unsignedAttributes;
	}

	internal SequenceNode his()
	{
		return signatureAlgorithm;
	}
}
