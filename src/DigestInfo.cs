/*
 * DigestInfo: a digest record: the digest algorithm and the digest value (SEQUENCE { algorithm,
 * OCTET STRING }).
 */
using System;

/// <summary>
/// Digest algorithm and value.
/// </summary>
internal sealed class DigestInfo : IdentifiedValue
{
	private readonly SequenceNode algorithm;

	private readonly byte[] digest;

	private DigestInfo(NodeList sequence)
	{
		if (sequence.Count() != 2)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		algorithm = SequenceNode.GetInstance(sequence[0]);
		digest = OctetStringValue.GetInstance(sequence[1]).GetOctets();
	}

	internal static DigestInfo GetInstance(object obj)
	{
		if (obj == null || obj is DigestInfo)
		{
			return (DigestInfo)obj;
		}
		return new DigestInfo(NodeList.GetInstance(obj));
	}

	internal SequenceNode GetAlgorithm()
	{
		return algorithm;
	}

	internal byte[] GetDigest()
	{
		return digest;
	}

	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(algorithm, new OctetStringValue(digest));
	}
}
