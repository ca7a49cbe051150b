/*
 * Plain record of a certificate's details: identity strings, validity and trust flags, optional
 * validity dates, key size, revocation checks and the chain.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

internal sealed class CertificateInfo
{
	internal bfy details;

	internal string subject;

	internal bool isValid;

	internal bool isRevoked;

	internal bool isExpired;

	internal bool isNotYetValid;

	internal bool isTrusted;

	internal bool isSelfSigned;

	internal DateTime? validFrom;

	internal bool hasTimestamp;

	internal DateTime? validTo;

	internal bool hasPrivateKey;

	/// <summary>
	/// Starts as an empty array rather than null, so it can be enumerated before it is set.
	/// </summary>
	internal string[] extensions = new string[0];

	internal string issuer;

	internal string serialNumber;

	internal string thumbprint;

	internal string friendlyName;

	internal X509Certificate2 certificate;

	internal List<X509Certificate2> chain;

	internal string keyUsage = string.Empty;

	internal string notes = string.Empty;

	internal RevocationStatus storeLocation;

	internal bool isOcspChecked;

	internal bool isCrlChecked;

	internal int keySize;
}
