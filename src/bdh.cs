/*
 * bdh: a digest record: the digest algorithm and the digest value (SEQUENCE { algorithm,
 * OCTET STRING }).
 */
using System;

/// <summary>
/// Digest algorithm and value.
/// </summary>
internal sealed class bdh : IdentifiedValue
{
	private readonly SequenceNode algorithm;

	private readonly byte[] digest;

	private bdh(NodeList sequence)
	{
		if (sequence.Count() != 2)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		algorithm = SequenceNode.GetInstance(sequence[0]);
		digest = OctetStringValue.GetInstance(sequence[1]).GetOctets();
	}

	internal static bdh ogr(object obj)
	{
		if (obj == null || obj is bdh)
		{
			return (bdh)obj;
		}
		return new bdh(NodeList.GetInstance(obj));
	}

	internal SequenceNode GetAlgorithm()
	{
		return algorithm;
	}

	internal byte[] GetDigest()
	{
		return digest;
	}

	public override EncodedValue2 Identity()
	{
		return NodeList.Of(algorithm, new OctetStringValue(digest));
	}
}
