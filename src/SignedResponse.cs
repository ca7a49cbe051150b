/*
 * SignedResponse: a signed certificate status response: the response data, the signature
 * algorithm and value, and optionally the certificates that help verify it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// SEQUENCE { response data, algorithm, BIT STRING signature, [0] EXPLICIT certificates OPTIONAL }.
/// </summary>
internal sealed class SignedResponse : IdentifiedValue
{
	private readonly NodeList structure;

	private SignedResponse(NodeList structure)
	{
		if (structure.Count() < 3 || structure.Count() > 4)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		this.structure = structure;
	}

	internal static SignedResponse GetInstance(object obj)
	{
		if (obj == null || obj is SignedResponse)
		{
			return (SignedResponse)obj;
		}
		return new SignedResponse(NodeList.GetInstance(obj));
	}

	internal OcspResponseData GetSequence()
	{
		return OcspResponseData.GetInstance(structure[0]);
	}

	/// <summary>
	/// Whether the signature over the response data verifies with the key.
	/// </summary>
	internal bool Verify(System.Security.Cryptography.AsymmetricAlgorithm key)
	{
		return SerialNumber.VerifySignature(key, SequenceNode.GetInstance(structure[1]), structure[0].Identity().GetEncoded(), BitStringValue.FromObject(structure[2]).GetBytes());
	}

	/// <summary>
	/// The certificates sent with the response (none when absent).
	/// </summary>
	internal SerialNumber[] GetCertificates()
	{
		List<SerialNumber> certificates = new List<SerialNumber>();
		if (structure.Count() == 4)
		{
			foreach (object certificate in NodeList.GetInstance(((TaggedObject)structure[3]).ToEncodedValue()))
			{
				certificates.Add(new SerialNumber(((IdentifiedValue)certificate).Identity().GetEncoded()));
			}
		}
		return certificates.ToArray();
	}

	public override Asn1ValueBase Identity()
	{
		return structure;
	}
}
