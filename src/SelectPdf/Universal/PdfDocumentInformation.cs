/*
 * Exposes a document's metadata fields as properties that read and write straight through to a
 * handle supplied by the owning PdfDocument. Only the document reference is stored here. Every
 * getter and setter fetches the information handle again and calls the matching Get or Set method
 * on it, so this object keeps no metadata values of its own between calls.
 */
using System;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents the basic information about a pdf document.
    /// </summary>
    public class PdfDocumentInformation
    {
        /// <summary>
        /// The only state this class holds: the owning document, whose inner document object
        /// supplies the information handle on demand.
        /// </summary>
        private readonly PdfDocument _pdfDocument;

        /// <summary>
        /// Creates a new pdf document information object
        /// </summary>
        internal PdfDocumentInformation(PdfDocument document)
        {
            _pdfDocument = document;
        }

        /// <summary>
        /// Lets other code in the assembly reach the document this wrapper was created for.
        /// </summary>
        internal PdfDocument GetDocument()
        {
            return _pdfDocument;
        }

        /// <summary>
        /// Looked up again on every property access rather than stored in a field, so each property
        /// uses whatever handle the document returns at that moment.
        /// </summary>
        private ServiceHandle GetInformation()
        {
            return GetDocument().impl.GetInformation();
        }

        /// <summary>
        /// Gets or sets the Title property of the pdf document (see PDF statndard).
        /// </summary>
        public string Title
        {
            get
            {
                return GetInformation().GetTitle();
            }
            set
            {
                GetInformation().SetTitle(value);
            }
        }

        /// <summary>
        /// Gets or sets the Author property of the pdf document (see PDF statndard).
        /// </summary>
        public string Author
        {
            get
            {
                return GetInformation().GetAuthor();
            }
            set
            {
                GetInformation().SetAuthor(value);
            }
        }

        /// <summary>
        /// Gets or sets the Subject property of the pdf document (see PDF statndard).
        /// </summary>
        public string Subject
        {
            get
            {
                return GetInformation().GetSubject();
            }
            set
            {
                GetInformation().SetSubject(value);
            }
        }

        /// <summary>
        /// Gets or sets the Keywords property of the pdf document (see PDF statndard).
        /// </summary>
        public string Keywords
        {
            get
            {
                return GetInformation().GetKeywords();
            }
            set
            {
                GetInformation().SetKeywords(value);
            }
        }

        /// <summary>
        /// Gets or sets the Producer property of the pdf document (see PDF statndard).
        /// </summary>
        public string Producer
        {
            get
            {
                return GetInformation().GetProducer();
            }
            set
            {
                GetInformation().SetProducer(value);
            }
        }

        /// <summary>
        /// Gets or sets the CreationDate property of the pdf document (see PDF statndard).
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                // CreationDate is the only field that is not a string; it passes a DateTime in
                // both directions with no conversion here.
                return GetInformation().GetCreationDate();
            }
            set
            {
                GetInformation().SetCreationDate(value);
            }
        }

        /// <summary>
        /// Gets or sets the Language property of the pdf document.
        /// </summary>
        public string Language
        {
            get
            {
                // Unlike the fields above, Language reads and writes the same handle but is not
                // one of the standard information entries.
                return GetInformation().GetLanguage();
            }
            set
            {
                GetInformation().SetLanguage(value);
            }
        }
    }
}
