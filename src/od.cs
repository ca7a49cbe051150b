/*
 * od: one signer of a signed structure, read from its sequence: version, signer identifier (cnv),
 * digest algorithm, [0] IMPLICIT signed attributes (optional), signature algorithm, signature
 * (OCTET STRING), [1] IMPLICIT unsigned attributes (optional). SignatureContext reads its parts.
 */
using System.Collections;

internal sealed class od
{
	private readonly cnv identifier;

	private readonly SequenceNode digestAlgorithm;

	private readonly ObjectCollection3 signedAttributes;

	private readonly SequenceNode signatureAlgorithm;

	private readonly OctetStringValue signature;

	private readonly ObjectCollection3 unsignedAttributes;

	internal od(NodeList nodes)
	{
		IEnumerator enumerator = nodes.GetEnumerator();
		// The first element is the version, which nothing reads.
		enumerator.MoveNext();
		enumerator.MoveNext();
		identifier = cnv.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		digestAlgorithm = SequenceNode.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		// The signed attributes are present only as a tagged element before the signature
		// algorithm.
		if (enumerator.Current is TaggedObject tagged)
		{
			signedAttributes = ObjectCollection3.GetInstance(tagged, false);
			enumerator.MoveNext();
		}
		signatureAlgorithm = SequenceNode.GetInstance(enumerator.Current);
		enumerator.MoveNext();
		signature = OctetStringValue.GetInstance(enumerator.Current);
		if (enumerator.MoveNext())
		{
			unsignedAttributes = ObjectCollection3.GetInstance((TaggedObject)enumerator.Current, false);
		}
	}

	internal cnv hir()
	{
		return identifier;
	}

	internal ObjectCollection3 ajaz()
	{
		return signedAttributes;
	}

	internal SequenceNode ajba()
	{
		return digestAlgorithm;
	}

	internal OctetStringValue ajbb()
	{
		return signature;
	}

	internal ObjectCollection3 ajbc()
	{
		return unsignedAttributes;
	}

	internal SequenceNode his()
	{
		return signatureAlgorithm;
	}
}
