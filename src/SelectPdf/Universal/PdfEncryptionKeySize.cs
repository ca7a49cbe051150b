/*
 * Encryption key sizes numbered from 1, as the internal EncryptionKeyLength that they are cast
 * to.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The encryption key size.
	/// </summary>
	public enum PdfEncryptionKeySize
	{
		/// <summary>40 bit key (RC4 only).</summary>
		EncryptKey40Bit = 1,
		/// <summary>128 bit key.</summary>
		EncryptKey128Bit,
		/// <summary>256 bit key.</summary>
		EncryptKey256Bit,
		/// <summary>256 bit key, security handler revision 6 (AES only).</summary>
		EncryptKey256BitRevision6
	}
}
