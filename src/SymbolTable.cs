/*
 * Holds keys and certificates loaded from a password-protected stream. Key and certificate entries
 * go into two separate collections, local ids map one string to another, and certificates are
 * indexed both by an encoded key and by a string. The stream constructor chains to the empty one
 * first, so every dictionary exists before Load fills them.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal sealed partial class SymbolTable
{
	internal SymbolTable()
	{
	}

	public SymbolTable(Stream input, char[] password) : this()
	{
		this.Load(input, password);
	}

	private readonly SymbolTable.EntryCollection keyEntries = new SymbolTable.EntryCollection();

	private readonly SymbolTable.EntryCollection certificateEntries = new SymbolTable.EntryCollection();

	private readonly Dictionary<string, string> localIds = new Dictionary<string, string>();

	/// <summary>
	/// Keyed by ByteKey, so two separately built byte arrays with the same contents reach the same
	/// certificate.
	/// </summary>
	private readonly Dictionary<SymbolTable.ByteKey, CertificateKey> chainCertificates = new Dictionary<SymbolTable.ByteKey, CertificateKey>();

	private readonly Dictionary<string, CertificateKey> keyCertificates = new Dictionary<string, CertificateKey>();

	/// <summary>
	/// Lets a byte array act as a dictionary key by comparing and hashing its contents rather than
	/// its reference.
	/// </summary>
	internal sealed class ByteKey
	{
		internal ByteKey(FlaggedKey key)
		{
			// Uses the encoded key info, so keys with equal encodings become equal ByteKeys.
			this.data = SymbolTable.GetKeyInfo(key).GetEncoded();
		}

		internal ByteKey(byte[] data)
		{
			// The array is stored as given; changing it afterwards changes this key's hash and
			// breaks any dictionary that holds it.
			this.data = data;
		}

		public override int GetHashCode()
		{
			return ByteArrayHelper.ComputeHash(this.data);
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
			{
				return true;
			}
			SymbolTable.ByteKey other = obj as SymbolTable.ByteKey;
			if (other == null)
			{
				return false;
			}
			return ByteArrayHelper.AreEqual(this.data, other.data);
		}

		private readonly byte[] data;
	}

	private sealed class EntryCollection : IEnumerable
	{
		public EntryCollection()
		{
		}

		/// <summary>
		/// Enumeration covers only the primary dictionary; entries held only in secondary are not
		/// visited.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.primary.GetEnumerator();
		}

		private readonly Dictionary<string, object> primary = new Dictionary<string, object>();

		private readonly Dictionary<string, object> secondary = new Dictionary<string, object>();

		/// <summary>
		/// Stores the value under the alias; the secondary map finds the alias in any letter case.
		/// </summary>
		internal void Add(string alias, object value)
		{
			this.primary[alias] = value;
			this.secondary[alias.ToLowerInvariant()] = alias;
		}
	}

	/// <summary>
	/// Reads a password-protected key store (PKCS #12; decrypted by
	/// System.Security.Cryptography): every certificate goes into the certificate entries under
	/// its friendly name (or thumbprint) and is indexed by its public key; a certificate with a
	/// private key also puts that key into the key entries under the same alias.
	/// </summary>
	private void Load(Stream input, char[] password)
	{
		MemoryStream bytes = new MemoryStream();
		input.CopyTo(bytes);
		System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
		collection.Import(bytes.ToArray(), new string(password), System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 certificate in collection)
		{
			SerialNumber parsed = new CertificateParser().ReadCertificate(certificate.RawData);
			CertificateKey entry = new CertificateKey(parsed);
			string alias = string.IsNullOrEmpty(certificate.FriendlyName) ? certificate.Thumbprint : certificate.FriendlyName;
			this.certificateEntries.Add(alias, entry);
			this.chainCertificates[new SymbolTable.ByteKey(parsed.GetKeyBytes())] = entry;
			if (certificate.HasPrivateKey)
			{
				object key = System.Security.Cryptography.X509Certificates.RSACertificateExtensions.GetRSAPrivateKey(certificate);
				this.keyEntries.Add(alias, key ?? System.Security.Cryptography.X509Certificates.ECDsaCertificateExtensions.GetECDsaPrivateKey(certificate));
				this.keyCertificates[alias] = entry;
				this.localIds[certificate.Thumbprint] = alias;
			}
		}
	}

	/// <summary>
	/// The public key record of an RSA key: SEQUENCE { rsaEncryption, NULL }, BIT STRING
	/// { modulus, exponent }.
	/// </summary>
	private static Asn1ValueBase GetKeyInfo(FlaggedKey key)
	{
		RsaKeyParameters rsa = key as RsaKeyParameters;
		if (rsa == null)
		{
			throw new System.ArgumentException(StringLookup.Get(-1029555890));
		}
		return NodeList.Of(new SequenceNode(new ObjectIdentifier("1.2.840.113549.1.1.1"), DefaultState.Value), new BitStringValue(NodeList.Of(new ByteData(rsa.GetModulus()), new ByteData(rsa.GetExponent()))));
	}
}
