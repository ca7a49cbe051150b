/*
 * Wraps a document's security settings: metadata encryption, user and owner passwords, permission
 * flags, key size and algorithm. The settings object is fetched once from the document when the
 * wrapper is built and kept for the wrapper's lifetime, so every property reads and writes that
 * same object. Each property is a direct pass-through. The only conversions are two enum casts,
 * for key size and algorithm, which map public enum values onto the inner ones by number.
 */
namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents the pdf document security settings.
    /// </summary>
    public class PdfDocumentSecurity
    {
        /// <summary>
        /// Assigned once in the constructor and readonly, so all properties act on the settings
        /// object returned when the wrapper was created.
        /// </summary>
        private readonly DocumentSecuritySettings _security;

        internal PdfDocumentSecurity(PdfDocument document)
        {
            // Fetched here, once, unlike the information wrapper, which asks the document again on
            // every access.
            _security = document.impl.GetSecurity();
        }

        /// <summary>
        /// Gives assembly code the same settings object that the public properties use.
        /// </summary>
        internal DocumentSecuritySettings GetSecurity()
        {
            return _security;
        }

        /// <summary>
        /// Gets or sets the EncryptMetadata property (see PDF statndard).
        /// </summary>
        public bool EncryptMetadata
        {
            get
            {
                return GetSecurity().GetEncryptMetadata();
            }
            set
            {
                GetSecurity().SetEncryptMetadata(value);
            }
        }

        /// <summary>
        /// Gets or sets the user password (see PDF statndard).
        /// </summary>
        public string UserPassword
        {
            get
            {
                // Passwords are neither checked nor transformed here; whatever string is given,
                // including null or empty, goes straight to the settings object.
                return GetSecurity().GetUserPassword();
            }
            set
            {
                GetSecurity().SetUserPassword(value);
            }
        }

        /// <summary>
        /// Gets or sets the owner password (see PDF statndard).
        /// </summary>
        public string OwnerPassword
        {
            get
            {
                return GetSecurity().GetOwnerPassword();
            }
            set
            {
                GetSecurity().SetOwnerPassword(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanPrint property (see PDF statndard).
        /// </summary>
        public bool CanPrint
        {
            get
            {
                // Each permission flag below reads and writes one boolean on the settings object,
                // independently of the others; nothing in this class ties a flag to a password
                // being set.
                return GetSecurity().GetCanPrint();
            }
            set
            {
                GetSecurity().SetCanPrint(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanCopyContent property (see PDF statndard).
        /// </summary>
        public bool CanCopyContent
        {
            get
            {
                return GetSecurity().GetCanCopyContent();
            }
            set
            {
                GetSecurity().SetCanCopyContent(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanEditContent property (see PDF statndard).
        /// </summary>
        public bool CanEditContent
        {
            get
            {
                return GetSecurity().GetCanEditContent();
            }
            set
            {
                GetSecurity().SetCanEditContent(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanEditAnnotations property (see PDF statndard).
        /// </summary>
        public bool CanEditAnnotations
        {
            get
            {
                return GetSecurity().GetCanEditAnnotations();
            }
            set
            {
                GetSecurity().SetCanEditAnnotations(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanFillFormFields property (see PDF statndard).
        /// </summary>
        public bool CanFillFormFields
        {
            get
            {
                return GetSecurity().GetCanFillFormFields();
            }
            set
            {
                GetSecurity().SetCanFillFormFields(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanAssembleDocument property (see PDF statndard).
        /// </summary>
        public bool CanAssembleDocument
        {
            get
            {
                return GetSecurity().GetCanAssembleDocument();
            }
            set
            {
                GetSecurity().SetCanAssembleDocument(value);
            }
        }

        /// <summary>
        /// Gets or sets the CanAccessibilityCopyContent property (see PDF statndard).
        /// </summary>
        public bool CanAccessibilityCopyContent
        {
            get
            {
                return GetSecurity().GetCanAccessibilityCopyContent();
            }
            set
            {
                GetSecurity().SetCanAccessibilityCopyContent(value);
            }
        }

        /// <summary>
        /// Gets or sets the KeySize property (see PDF statndard).
        /// </summary>
        public PdfEncryptionKeySize KeySize
        {
            get
            {
                // Casts between EncryptionKeyLength and PdfEncryptionKeySize by numeric value, so
                // both enums must keep matching underlying values. An enum cast never throws, so
                // an unmatched number passes through unchanged.
                return (PdfEncryptionKeySize)GetSecurity().GetKeySize();
            }
            set
            {
                GetSecurity().SetKeySize((EncryptionKeyLength)value);
            }
        }

        /// <summary>
        /// Gets or sets the algorithm PDF statndard).
        /// </summary>
        public PdfEncryptionAlgorithm Algorithm
        {
            get
            {
                // Same numeric cast as KeySize, between EncryptionAlgorithmType and
                // PdfEncryptionAlgorithm; the two enums must keep their values aligned.
                return (PdfEncryptionAlgorithm)GetSecurity().GetAlgorithm();
            }
            set
            {
                GetSecurity().SetAlgorithm((FillStyle)value);
            }
        }
    }
}
