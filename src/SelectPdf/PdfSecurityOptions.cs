/*
 * Holds a document's encryption and permission settings, which default to no passwords, AES with
 * 256-bit revision 6 keys, every permission granted and encrypted metadata. KeySize and Algorithm
 * each correct the other when set, so an unsupported pairing never remains, and the one set last
 * decides. HasStrongProtection reports whether any setting other than EncryptMetadata differs from
 * these defaults.
 */
namespace SelectPdf
{
	namespace Universal
	{
		public class PdfSecurityOptions
		{
			#region Fields

			/// <summary>
			/// HasStrongProtection treats null passwords and empty passwords the same way.
			/// </summary>
			string ownerPassword = null;
			string userPassword = null;
			PdfEncryptionKeySize keySize = PdfEncryptionKeySize.EncryptKey256BitRevision6;
			PdfEncryptionAlgorithm algorithm = PdfEncryptionAlgorithm.AES;
			bool canPrint = true;
			bool canCopyContent = true;
			bool canEditContent = true;
			bool canEditAnnotations = true;
			bool canFillFormFields = true;
			bool canAssembleDocument = true;
			bool canAccessibilityCopyContent = true;

			#endregion

			#region Construction Methods

			public PdfSecurityOptions()
			{
			}
			#endregion

			#region Properties

			/// <summary>
			/// HasStrongProtection does not read this value, so changing only this setting leaves
			/// that method returning false.
			/// </summary>
			private bool encryptMetadata = true;
			/// <summary>
			/// True if the document can be opened for reding and printing.
			/// The default value is true.
			/// </summary>
			public bool CanPrint
			{
				get { return this.canPrint; }
				set { this.canPrint = value; }
			}

			/// <summary>
			/// True if the document can be opended for reading and content copying.
			/// The default value is true.
			/// </summary>
			public bool CanCopyContent
			{
				get { return this.canCopyContent; }
				set { this.canCopyContent = value; }
			}

			/// <summary>
			/// True if the document can be opened for reading and editing.
			/// The default value is true.
			/// </summary>
			public bool CanEditContent
			{
				get { return this.canEditContent; }
				set { this.canEditContent = value; }
			}

			/// <summary>
			/// True if the document can be opened for reading and editing annotations.
			/// The default value is true.
			/// </summary>
			public bool CanEditAnnotations
			{
				get { return this.canEditAnnotations; }
				set { this.canEditAnnotations = value; }
			}

			/// <summary>
			/// True if the document can be opened for reading and filling forms.
			/// The default value is true.
			/// </summary>
			public bool CanFillFormFields
			{
				get { return this.canFillFormFields; }
				set { this.canFillFormFields = value; }
			}

			/// <summary>
			/// True if the document can be opened for reading and document assembly.
			/// The default value is true.
			/// </summary>
			public bool CanAssembleDocument
			{
				get { return this.canAssembleDocument; }
				set { this.canAssembleDocument = value; }
			}

			/// <summary>
			/// True if the document can be opened for reading and accessibility copying.
			/// The default value is true.
			/// </summary>
			public bool CanAccessibilityCopyContent
			{
				get { return this.canAccessibilityCopyContent; }
				set { this.canAccessibilityCopyContent = value; }
			}

			/// <summary>
			/// The key size used in encryption
			/// </summary>
			public PdfEncryptionKeySize KeySize
			{
				get { return this.keySize; }
				// Adjusts the algorithm to suit the new size. A 40-bit key forces RC4, a 128-bit
				// key replaces AESGCM with AES, a 256-bit key replaces RC4 with AES, and a 256-bit
				// revision 6 key forces AES. Example: with Algorithm set to AESGCM, setting
				// KeySize to EncryptKey256BitRevision6 switches Algorithm to AES.
				set
				{
					this.keySize = value;
					if (value == PdfEncryptionKeySize.EncryptKey40Bit && this.algorithm != PdfEncryptionAlgorithm.RC4)
					{
						this.algorithm = PdfEncryptionAlgorithm.RC4;
						return;
					}
					if (value == PdfEncryptionKeySize.EncryptKey128Bit && this.algorithm == PdfEncryptionAlgorithm.AESGCM)
					{
						this.algorithm = PdfEncryptionAlgorithm.AES;
						return;
					}
					if ((value == PdfEncryptionKeySize.EncryptKey256Bit && this.algorithm == PdfEncryptionAlgorithm.RC4)
						|| ((value == PdfEncryptionKeySize.EncryptKey256BitRevision6 && this.algorithm != PdfEncryptionAlgorithm.AES)))
					{
						this.algorithm = PdfEncryptionAlgorithm.AES;
					}
				}
			}

			/// <summary>
			/// The encryption algorithm used
			/// </summary>
			public PdfEncryptionAlgorithm Algorithm
			{
				get { return this.algorithm; }
				// Adjusts the key size to suit the new algorithm. AES raises a 40-bit key to
				// 128-bit, AESGCM forces plain 256-bit (so the default revision 6 key changes
				// too), and RC4 lowers either 256-bit size to 128-bit. Example: starting from the
				// defaults, setting RC4 changes KeySize from EncryptKey256BitRevision6 to
				// EncryptKey128Bit.
				set
				{
					this.algorithm = value;
					if (value == PdfEncryptionAlgorithm.AES && this.keySize == PdfEncryptionKeySize.EncryptKey40Bit)
					{
						this.keySize = PdfEncryptionKeySize.EncryptKey128Bit;
						return;
					}
					if (value == PdfEncryptionAlgorithm.AESGCM && this.keySize != PdfEncryptionKeySize.EncryptKey256Bit)
					{
						this.keySize = PdfEncryptionKeySize.EncryptKey256Bit;
						return;
					}
					if (value == PdfEncryptionAlgorithm.RC4 && (this.keySize == PdfEncryptionKeySize.EncryptKey256Bit || this.keySize == PdfEncryptionKeySize.EncryptKey256BitRevision6))
					{
						this.keySize = PdfEncryptionKeySize.EncryptKey128Bit;
					}
				}
			}

			/// <summary>
			/// Document owner password.
			/// </summary>
			public string OwnerPassword
			{
				get { return this.ownerPassword; }
				set { this.ownerPassword = value; }
			}

			/// <summary>
			/// Document user password.
			/// </summary>
			public string UserPassword
			{
				get { return this.userPassword; }
				set { this.userPassword = value; }
			}

			/// <summary>
			/// True to encrypt the metadata or false to only encrypt the content. Only used in newer algorithms. Default is true.
			/// </summary>
			public bool EncryptMetadata
			{
				get { return this.encryptMetadata; }
				set { this.encryptMetadata = value; }
			}
			#endregion

			#region Inner-Methods



			/// <summary>
			/// Returns false only when all seven permissions are true, the key is 256-bit revision
			/// 6, the algorithm is AES and both passwords are null or empty, which is exactly the
			/// default state. Any single change makes it true: for example, setting UserPassword to
			/// "a" or setting CanPrint to false.
			/// </summary>
			internal bool HasStrongProtection()
			{
				return !(this.CanPrint
					&& this.CanCopyContent
					&& this.CanEditContent
					&& this.CanEditAnnotations
					&& this.CanFillFormFields
					&& this.CanAssembleDocument
					&& this.CanAccessibilityCopyContent
					&& this.keySize == PdfEncryptionKeySize.EncryptKey256BitRevision6
					&& this.algorithm == PdfEncryptionAlgorithm.AES
					&& string.IsNullOrEmpty(this.OwnerPassword) && string.IsNullOrEmpty(this.UserPassword));
			}
			#endregion
		}
	}
}
