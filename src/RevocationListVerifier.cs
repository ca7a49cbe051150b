/*
 * RevocationListVerifier: a certificate revocation list as SignatureVerifier checks it: whether the list was signed
 * with the key of the certificate that issued it.
 */
using System.Security.Cryptography;

/// <summary>
/// A parsed revocation list with its signature check.
/// </summary>
internal sealed class RevocationListVerifier
{
	private readonly CertificateRevocationList list;

	internal RevocationListVerifier(CertificateRevocationList list)
	{
		this.list = list;
	}

	/// <summary>
	/// Whether the list's signature verifies with the issuer's public key.
	/// </summary>
	internal bool Verify(AsymmetricAlgorithm key)
	{
		return list.VerifyWith(key);
	}
}
