/*
 * SerialNumber: an X.509 certificate as read from its DER bytes: its serial number, issuer,
 * public key, extended key usages, and the check of its signature against an issuer's key. The
 * key operations are done by System.Security.Cryptography.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// A parsed X.509 certificate.
/// </summary>
internal sealed class SerialNumber
{
	private readonly byte[] encoded;

	private readonly NodeList structure;

	private readonly NodeList tbs;

	/// <summary>
	/// Position of the serial number in the to-be-signed part (1 when a version is present).
	/// </summary>
	private readonly int offset;

	internal SerialNumber(byte[] encoded)
	{
		this.encoded = (byte[])encoded.Clone();
		structure = NodeList.GetInstance(Asn1ValueBase.FromBytes(encoded));
		tbs = NodeList.GetInstance(structure[0]);
		offset = tbs[0] is TaggedObject ? 1 : 0;
	}

	internal byte[] GetEncoded()
	{
		return (byte[])encoded.Clone();
	}

	internal ArbitraryPrecisionInteger GetSerial()
	{
		return ByteData.FromObject(tbs[offset]).GetNumber();
	}

	/// <summary>
	/// The issuer's name.
	/// </summary>
	internal ObjectHandle GetIssuer()
	{
		return ObjectHandle.GetInstance(tbs[offset + 2]);
	}

	/// <summary>
	/// The DER encoding of the subject's public key record (algorithm and key bits).
	/// </summary>
	internal byte[] GetKeyBytes()
	{
		return tbs[offset + 5].Identity().GetEncoded();
	}

	/// <summary>
	/// The subject's public key (RSA or elliptic curve).
	/// </summary>
	internal AsymmetricAlgorithm GetPublicKey()
	{
		X509Certificate2 certificate = new X509Certificate2(encoded);
		AsymmetricAlgorithm key = certificate.GetRSAPublicKey();
		return key ?? certificate.GetECDsaPublicKey();
	}

	/// <summary>
	/// The purposes of the extended key usage extension, as dotted identifiers, or null when the
	/// certificate has none.
	/// </summary>
	internal IList GetExtendedKeyUsages()
	{
		IdentifiedValue last = tbs[tbs.Count() - 1];
		if (!(last is TaggedObject tagged) || tagged.GetVersion() != 3)
		{
			return null;
		}
		OctetStringValue value = X509Extensions.FromObject(tagged).GetValue(new ObjectIdentifier("2.5.29.37"));
		if (value == null)
		{
			return null;
		}
		ArrayList usages = new ArrayList();
		foreach (object purpose in NodeList.GetInstance(Asn1ValueBase.FromBytes(value.GetOctets())))
		{
			usages.Add(ObjectIdentifier.GetInstance(purpose).GetId());
		}
		return usages;
	}

	/// <summary>
	/// Throws CryptographicException unless the certificate's signature verifies with the key.
	/// </summary>
	internal void Verify(AsymmetricAlgorithm key)
	{
		byte[] signed = FirstElement(encoded);
		byte[] signature = BitStringValue.FromObject(structure[2]).GetBytes();
		if (!VerifySignature(key, SequenceNode.GetInstance(structure[1]), signed, signature))
		{
			throw new CryptographicException();
		}
	}

	public override int GetHashCode()
	{
		return ByteArrayHelper.ComputeHash(encoded);
	}

	public override bool Equals(object obj)
	{
		return obj is SerialNumber other && ByteArrayHelper.AreEqual(encoded, other.encoded);
	}

	/// <summary>
	/// The raw bytes of the first element inside a DER sequence (the part a signature covers).
	/// </summary>
	internal static byte[] FirstElement(byte[] sequence)
	{
		int start = sequence[1] < 0x80 ? 2 : 2 + (sequence[1] & 0x7F);
		int position = start;
		Asn1ValueBase.ReadElement(sequence, ref position, sequence.Length);
		byte[] element = new byte[position - start];
		Array.Copy(sequence, start, element, 0, element.Length);
		return element;
	}

	/// <summary>
	/// Checks an X.509 signature (RSA PKCS #1 v1.5 or ECDSA with SHA-1/256/384/512, named by the
	/// algorithm identifier) over data with the key.
	/// </summary>
	internal static bool VerifySignature(AsymmetricAlgorithm key, SequenceNode algorithm, byte[] data, byte[] signature)
	{
		string id = algorithm.GetAlgorithm().GetId();
		HashAlgorithmName hash;
		switch (id)
		{
			case "1.2.840.113549.1.1.5":
			case "1.2.840.10045.4.1":
				hash = HashAlgorithmName.SHA1;
				break;
			case "1.2.840.113549.1.1.11":
			case "1.2.840.10045.4.3.2":
				hash = HashAlgorithmName.SHA256;
				break;
			case "1.2.840.113549.1.1.12":
			case "1.2.840.10045.4.3.3":
				hash = HashAlgorithmName.SHA384;
				break;
			case "1.2.840.113549.1.1.13":
			case "1.2.840.10045.4.3.4":
				hash = HashAlgorithmName.SHA512;
				break;
			default:
				return false;
		}
		if (key is RSA rsa)
		{
			return rsa.VerifyData(data, signature, hash, RSASignaturePadding.Pkcs1);
		}
		if (key is ECDsa ecdsa)
		{
			// The DER pair (r, s) becomes r and s at the key's size, one after the other.
			NodeList pair = NodeList.GetInstance(Asn1ValueBase.FromBytes(signature));
			int size = (ecdsa.KeySize + 7) / 8;
			byte[] raw = new byte[2 * size];
			for (int i = 0; i < 2; i++)
			{
				byte[] number = ByteData.FromObject(pair[i]).GetNumber().ToByteArray();
				int skip = Math.Max(0, number.Length - size);
				Array.Copy(number, skip, raw, (i + 1) * size - (number.Length - skip), number.Length - skip);
			}
			return ecdsa.VerifyData(data, raw, hash);
		}
		return false;
	}
}
