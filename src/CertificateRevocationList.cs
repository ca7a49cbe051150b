/*
 * Reads exactly three items in order: a typed header, an algorithm and a signature bit string. Any
 * other count throws before anything is read. The items array is not filled by this constructor.
 */
using System;

internal sealed class CertificateRevocationList : IdentifiedValue
{
	private CertificateRevocationList(NodeList sequence)
	{
		if (sequence.Count() != 3)
		{
			throw new ArgumentException(StringLookup.Get(-1029561439));
		}
		this.header = TypedHeader.FromObject(sequence[0]);
		this.algorithm = SequenceNode.FromObject(sequence[1]);
		this.signature = BitStringValue.FromObject(sequence[2]);
	}

	private readonly TypedHeader header;

	private readonly SequenceNode algorithm;

	private readonly BitStringValue signature;

	private ItemReference[] items;

	internal static CertificateRevocationList GetInstance(object obj)
	{
		if (obj == null || obj is CertificateRevocationList)
		{
			return (CertificateRevocationList)obj;
		}
		return new CertificateRevocationList(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// The issuer of the list.
	/// </summary>
	internal ObjectHandle GetIssuer()
	{
		return this.header.GetIssuer();
	}

	/// <summary>
	/// Whether the certificate's serial number is among the revoked entries.
	/// </summary>
	internal bool IsRevoked(SerialNumber certificate)
	{
		NodeList entries = this.header.GetEntries();
		if (entries == null)
		{
			return false;
		}
		ArbitraryPrecisionInteger serial = certificate.GetSerial();
		foreach (object entry in entries)
		{
			if (ByteData.FromObject(NodeList.GetInstance(entry)[0]).GetNumber().Equals(serial))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Whether the list's signature verifies with the issuer's key.
	/// </summary>
	internal bool VerifyWith(System.Security.Cryptography.AsymmetricAlgorithm key)
	{
		return SerialNumber.VerifySignature(key, this.algorithm, this.header.Identity().GetEncoded(), this.signature.GetBytes());
	}

	/// <summary>
	/// SEQUENCE { header, algorithm, signature }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(this.header, this.algorithm, this.signature);
	}
}
