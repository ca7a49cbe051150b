/*
 * Encryption algorithms. Cast to the internal algorithm enum of the security settings, so both
 * keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The encryption algorithm.
	/// </summary>
	public enum PdfEncryptionAlgorithm
	{
		/// <summary>RC4 stream cipher.</summary>
		RC4,
		/// <summary>AES in CBC mode.</summary>
		AES,
		/// <summary>AES in GCM mode (256 bit keys only).</summary>
		AESGCM
	}
}
