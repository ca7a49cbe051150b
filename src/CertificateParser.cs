/*
 * CertificateParser: reads X.509 certificates from their DER bytes.
 */

/// <summary>
/// Certificate reader.
/// </summary>
internal sealed class CertificateParser
{
	/// <summary>
	/// The certificate in the bytes.
	/// </summary>
	internal SerialNumber ReadCertificate(byte[] data)
	{
		return new SerialNumber(data);
	}
}
