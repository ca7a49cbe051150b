/*
 * Holds the metadata written into the generated PDF: author, creation date, keywords, producer,
 * subject, title and language. Every value except Producer is freely settable by callers, and
 * unset strings stay null. Producer starts from a library default and can be changed only inside
 * the assembly.
 */
using System;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Defines the PDF document information of the HTML To PDF document.
    /// </summary>
    public class HtmlToPdfDocumentInformation
    {
        private string _author;
        /// <summary>
        /// If never set, this stays default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private DateTime _creationDate;
        private string _keywords;
        /// <summary>
        /// Initialized from DefaultValues.SharedExportOptions.GetProducer() when the object is created, so every new
        /// instance starts with that producer value.
        /// </summary>
        private string _producer = DefaultValues.SharedExportOptions.GetProducer();
        private string _subject;
        private string _title;
        private string _language;

        /// <summary>
        /// Document information constructor
        /// </summary>
        public HtmlToPdfDocumentInformation()
        {
        }

        /// <summary>
        /// Document author (optional).
        /// </summary>
        public string Author
        {
            get { return this._author; }
            set { this._author = value; }
        }

        /// <summary>
        /// Creation date (optional).
        /// </summary>
        public DateTime CreationDate
        {
            get { return this._creationDate; }
            set { this._creationDate = value; }
        }

        /// <summary>
        /// Keywords for the document (optional).
        /// </summary>
        public string Keywords
        {
            get { return this._keywords; }
            set { this._keywords = value; }
        }

        /// <summary>
        /// Document producer.
        /// </summary>
        public string Producer
        {
            // This property has no setter, so callers outside the assembly can only read the
            // producer.
            get { return this._producer; }
        }

        /// <summary>
        /// The only way to change the producer after construction, and it accepts any value,
        /// including null.
        /// </summary>
        internal void SetProducer(string sVal)
        {
            _producer = sVal;
        }

        /// <summary>
        /// Document subject (optional).
        /// </summary>
        public string Subject
        {
            get { return this._subject; }
            set { this._subject = value; }
        }

        /// <summary>
        /// Title displayed in PDF viewer.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        /// <summary>
        /// Language of the document.
        /// </summary>
        public string Language
        {
            get { return this._language; }
            set { this._language = value; }
        }
    }
}
