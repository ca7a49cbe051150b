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
	}
}
