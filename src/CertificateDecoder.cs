/*
 * Reads certificates from the bytes of a certificate file (DER, PEM or a password-protected
 * PKCS#12 store): all of them, or the one that holds the private key.
 */
using System.Security.Cryptography.X509Certificates;

internal static class CertificateDecoder
{
	/// <summary>
	/// Every certificate of the file, keys kept exportable so that they can sign.
	/// </summary>
	internal static X509Certificate2Collection ReadCertificates(byte[] data, string password)
	{
		X509Certificate2Collection collection = new X509Certificate2Collection();
		collection.Import(data, password, X509KeyStorageFlags.Exportable);
		return collection;
	}

	/// <summary>
	/// The certificate of the file with its private key (the first certificate for a file
	/// without keys).
	/// </summary>
	internal static X509Certificate2 ReadCertificate(byte[] data, string password)
	{
		return new X509Certificate2(data, password, X509KeyStorageFlags.Exportable);
	}
}
