/*
 * KeyDeriver: the digest of some bytes with the hash algorithm named by its identifier (MD5,
 * SHA-1, SHA-256, SHA-384, SHA-512), computed by System.Security.Cryptography.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// Digest by algorithm identifier.
/// </summary>
internal sealed class KeyDeriver
{
	/// <summary>
	/// The digest of data; an identifier of another algorithm throws ArgumentException.
	/// </summary>
	internal byte[] Derive(string algorithm, byte[] data)
	{
		using (HashAlgorithm hash = Create(algorithm))
		{
			return hash.ComputeHash(data);
		}
	}

	private static HashAlgorithm Create(string algorithm)
	{
		switch (algorithm)
		{
			case "1.2.840.113549.2.5":
				return MD5.Create();
			case "1.3.14.3.2.26":
				return SHA1.Create();
			case "2.16.840.1.101.3.4.2.1":
				return SHA256.Create();
			case "2.16.840.1.101.3.4.2.2":
				return SHA384.Create();
			case "2.16.840.1.101.3.4.2.3":
				return SHA512.Create();
			default:
				throw new ArgumentException(algorithm);
		}
	}
}
