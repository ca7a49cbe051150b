/*
 * Stores what a signing step needs: a callback that turns a csn into bytes, raw certificate bytes,
 * a detached flag, a cuj, the certificate and the export options.
 */
using System;
using System.Security.Cryptography.X509Certificates;

internal sealed class CertificateSigningHandler : SigningHandlerBase
{
	private readonly Func<csn, byte[]> signCallback;

	private readonly byte[] certificateData;

	private readonly bool detached;

	private readonly cuj digest;

	private readonly X509Certificate2 certificate;

	private readonly PdfExportOptions options;

	/// <summary>
	/// The only field left writable after construction.
	/// </summary>
	private csn signedRange;

	private CertificateSigningHandler(Func<csn, byte[]> callback, byte[] rawData, bool isDetached, cuj digestInfo, X509Certificate2 signingCertificate, PdfExportOptions exportOptions)
	{
		options = exportOptions;
		signCallback = callback;
		certificateData = rawData;
		detached = isDetached;
		digest = digestInfo;
		certificate = signingCertificate;
	}
}
