/*
 * Holds the metadata, compression, font, tagging, compliance and output flags used while writing a
 * pdf document. It also keeps a property bag context and the builder the writer works with. One
 * constructor creates a new context itself, while the other takes an existing one; both reject a
 * null builder.
 */
using System;
using System.Xml.Linq;

/// <summary>
/// Holds the settings used while writing a pdf document.
/// </summary>
internal sealed class DocumentInfoDictionary : ColumnSpecBase
{
    #region Class Fields

    private XmlDocumentReader xmlReader;
    private AnnotationBuilder builder;
    private string title;
    private string author;
    private string subject;
    private string keywords;
    private string creator;
    private string producer;
    internal PropertyBag context;
    internal bool compressStreams;
    internal bool embedFonts;
    internal bool useTaggedPdf;
    private StringMapEnumerable customProperties;
    private ComplianceLevel complianceLevel;
    private NativeBookmarkCollection bookmarks;
    private string pageMode;
    internal bool includeXmp;
    private string pageLayout;
    internal bool hasEmbeddedFiles;
    internal bool isArchival;
    internal bool isCompressed;
    internal Action<XElement> onXmlWriting;
    internal bool flattenTransparency;
    internal bool hasOutlines;
    internal bool printReady;
    /// <summary>
    /// Both times are read from DateTime.Now by separate field initializers that run before either
    /// constructor body, so the two can differ by a few ticks.
    /// </summary>
    internal DateTime creationTime = DateTime.Now;
    internal DateTime modificationTime = DateTime.Now;
    private string documentId = string.Empty;
    private string instanceId = string.Empty;

    #endregion

    #region Constructors

    internal DocumentInfoDictionary(AnnotationBuilder builder)
    {
        if (builder == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029562392));
        }

        context = new PropertyBag();
        // The creation time goes into the new context only when the shared conformance is neither
        // Pdf_A1B nor Pdf_A1A and the builder returns no metadata; under Pdf_A1B, for example, the
        // context stays empty.
        if (GeneratedPdfDocument.Conformance != DocumentSource.Pdf_A1B && GeneratedPdfDocument.Conformance != DocumentSource.Pdf_A1A && builder.GetMetadata() == null)
        {
            context.Entry(StringLookup.Get(-1029674050), creationTime);
        }

        this.builder = builder;
    }

    internal DocumentInfoDictionary(PropertyBag context, AnnotationBuilder builder)
    {
        if (context == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029562603));
        }

        if (builder == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029562594));
        }

        // The given context is used as it is, and no creation entry is added to it.
        this.context = context;
        this.builder = builder;
    }

    #endregion
}
