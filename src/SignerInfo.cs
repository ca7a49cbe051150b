/*
 * Signer details: subject and issuer names and an X509 certificate.
 */
using System.Security.Cryptography.X509Certificates;

internal sealed class SignerInfo
{
	private CertificateName subjectName;

	private CertificateName issuerName;

	private X509Certificate2 certificate;
}
