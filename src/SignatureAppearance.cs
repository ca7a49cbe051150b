/*
 * SignatureAppearance: the signing certificate a signature field shows. GetCertificateHandle() hands out the
 * certificate's native handle, which CertificateData(SignatureAppearance) loads through its
 * handle overload of Load.
 */
using System;
using System.Security.Cryptography.X509Certificates;

internal sealed class SignatureAppearance
{
	private readonly X509Certificate2 certificate;

	internal SignatureAppearance(X509Certificate2 certificate)
	{
		this.certificate = certificate;
	}

	/// <summary>
	/// The native handle of the signing certificate.
	/// </summary>
	internal IntPtr GetCertificateHandle()
	{
		return certificate.Handle;
	}
}
