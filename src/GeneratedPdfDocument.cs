/*
 * Sets up a PDF document. The internal constructor wires a resource table, a reader owned by this
 * document and an annotation builder attached to a lazy item collection. The DocumentSource
 * constructor then applies archive or print conformance settings. Conformance is thread-static, so
 * every document created on one thread shares and overwrites it, while embedFonts, subsetFonts and
 * useCache are static and shared by all documents.
 */
using System;
using System.Collections.Generic;

internal sealed partial class GeneratedPdfDocument : PdfDocumentBase, IDisposable {
    internal static FontBase Shared = null;
    [ThreadStatic]
    private static DocumentBuffers buffers = new DocumentBuffers();

    internal Dictionary<string, PropertyBag> Fonts = new Dictionary<string, PropertyBag>();

    internal Dictionary<string, ShapeBase> NamedObjects;

    private CatalogBuilder catalogBuilder;

    private ResourceCatalog resourceCatalog;

    private DocumentPageCollection items;

    private LazyCollection lazyItems;

    private DocumentEvents events;

    private bool compressStreams = true;
    private bool isModified;
    private bool isLoaded;

    private DocumentSecuritySettings encryption;

    private ColorSpace colorSpace;

    [ThreadStatic]
    internal static DocumentSource Conformance;

    private static bool embedFonts = true;
    private static bool subsetFonts = true;
    private static bool useCache = false;

    private bool hasOutlines;
    private bool hasForms;

    private ScopeState scope;

    private bool isTagged;

    private bool optimizeResources = true;

    private ComplianceLevel complianceLevel;

    private NativeBookmarkCollection bookmarks;
    private Session form;

    private static object syncRoot = new object();
    private static object fontLock = new object();

    private DictionaryHolder dictionaries = new DictionaryHolder();

    internal bool IsFlushedToDisk;

    [ThreadStatic]
    internal static bool IsInitialized = false;

    internal bool IsClosed;

    private IndirectObjectTable objectTable;
    private PdfReader documentReader;
    private AnnotationBuilder catalog;
    private WriterOptions settings = new WriterOptions();

    /// <summary>
    /// Chains to the internal constructor as a new document rather than a load, then resets the
    /// thread's conformance to None.
    /// </summary>
    public GeneratedPdfDocument() : this(false) {
        Conformance = DocumentSource.None;
    }

    internal GeneratedPdfDocument(bool isLoading) {
        IndirectObjectTable table = new IndirectObjectTable();
        Register(table);

        PdfReader reader = new PdfReader();
        reader.SetOwner(this);
        Register(reader);

        AnnotationBuilder builder = new AnnotationBuilder();
        Register(builder);
        table.Add(builder);

        // Only new documents set the builder's page index to -1; a loading document leaves it
        // untouched.
        if (!isLoading) {
            builder.SetPageIndex(-1);
        }

        lazyItems = new LazyCollection(this);
        items = new DocumentPageCollection(this);

        // Attach must come after lazyItems is created, or the builder would receive null.
        builder.Attach(lazyItems);
    }

    /// <summary>
    /// The parameterless constructor runs first and sets Conformance to None, so the assignment
    /// below must follow it and happen before the branch reads conformance.
    /// </summary>
    public GeneratedPdfDocument(DocumentSource source) : this() {
        // Tagging is switched off at the end unless it was already on when a PDF/A-1, 2 or 3
        // branch checked it or that branch is an A level; the PDF/X-1a and PDF/A-4 paths always
        // end with it off.
        bool resetTagging = true;
        Conformance = source;

        if (GetConformance() == DocumentSource.Pdf_A1B || GetConformance() == DocumentSource.Pdf_A1A
            || GetConformance() == DocumentSource.Pdf_A3B || GetConformance() == DocumentSource.Pdf_A2B
            || GetConformance() == DocumentSource.Pdf_A2A || GetConformance() == DocumentSource.Pdf_A2U
            || GetConformance() == DocumentSource.Pdf_A3A || GetConformance() == DocumentSource.Pdf_A3U) {
            // The PDF/A-1, 2 and 3 levels use a classic cross-reference table and the Version1_4
            // setting, and their A levels also request tagging.
            GetSettings().Set(XRefStorageKind.CrossReferenceTable);
            GetSettings().Set(FrameworkVersion.Version1_4);

            if (UseTaggedPdf()) {
                resetTagging = false;
            }
            if (source == DocumentSource.Pdf_A1A || source == DocumentSource.Pdf_A2A || source == DocumentSource.Pdf_A3A) {
                UseTaggedPdf(true);
                resetTagging = false;
            }

            ApplyArchiveSettings();
        } else if (source == DocumentSource.Pdf_X1A2001) {
            GetSettings().Set(FrameworkVersion.Version1_3);
            GetSettings().Set(XRefStorageKind.CrossReferenceTable);
        } else if (source == DocumentSource.Pdf_A4 || source == DocumentSource.Pdf_A4E || source == DocumentSource.Pdf_A4F) {
            GetSettings().Set(XRefStorageKind.CrossReferenceTable);
            GetSettings().Set(FrameworkVersion.Version2_0);
            ApplyArchiveSettings();
        }

        if (resetTagging) {
            UseTaggedPdf(false);
        }
    }

    /// <summary>
    /// OwnsContent picks full or partial disposal, and finalization is suppressed either way.
    /// </summary>
    public void Dispose() {
        if (OwnsContent()) {
            Dispose(true);
        } else {
            Dispose(false);
        }

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The colour space the document's colours are built in.
    /// </summary>
    internal ColorSpace GetColorSpace() {
        return colorSpace;
    }

    /// <summary>
    /// Sets the colour space the document's colours are built in (a conversion's PdfColorSpace).
    /// </summary>
    internal void SetColorSpace(ColorSpace space) {
        colorSpace = space;
    }

    /// <summary>
    /// The page tree sections of the document.
    /// </summary>
    internal LazyCollection GetSections() {
        return lazyItems;
    }

    /// <summary>
    /// The document's pages.
    /// </summary>
    internal DocumentPageCollection GetPages() {
        return items;
    }

    /// <summary>
    /// The root of the document's outline (bookmark) tree, created empty on first use.
    /// </summary>
    internal NativeBookmarkCollection GetOutlines() {
        if (bookmarks == null) {
            bookmarks = new NativeBookmarkCollection();
        }
        return bookmarks;
    }

    /// <summary>
    /// The document's form (AcroForm and its fields), created empty on first use.
    /// </summary>
    internal Session GetOrCreateForm() {
        if (form == null) {
            form = new Session();
        }
        return form;
    }

    /// <summary>
    /// The document's form, as PdfDocumentBase gives it to signatures and fields.
    /// </summary>
    internal override Session GetForm() {
        return GetOrCreateForm();
    }

    /// <summary>The document's object table.</summary>
    private void Register(IndirectObjectTable table) {
        objectTable = table;
    }

    /// <summary>The reader the document owns.</summary>
    private void Register(PdfReader reader) {
        documentReader = reader;
    }

    /// <summary>The document's catalog.</summary>
    private void Register(AnnotationBuilder builder) {
        catalog = builder;
    }

    /// <summary>The document's catalog, the root dictionary of the file.</summary>
    internal override PropertyBag GetRoot() {
        return catalog;
    }

    /// <summary>The conformance level set for documents of this thread.</summary>
    internal static DocumentSource GetConformance() {
        return Conformance;
    }

    /// <summary>The writer settings (PDF version, cross-reference kind) of this document.</summary>
    internal WriterOptions GetSettings() {
        return settings;
    }

    internal bool UseTaggedPdf() {
        return isTagged;
    }

    internal void UseTaggedPdf(bool tagged) {
        isTagged = tagged;
    }

    /// <summary>
    /// PDF/A documents embed their fonts and cannot be encrypted.
    /// </summary>
    private void ApplyArchiveSettings() {
        embedFonts = true;
        encryption = null;
    }

    /// <summary>
    /// True while the document still holds its content in memory (it has not been flushed to disk).
    /// </summary>
    internal bool OwnsContent() {
        return !IsFlushedToDisk;
    }

    /// <summary>
    /// Closes the document; a full disposal also drops the fonts and named objects it holds.
    /// </summary>
    private void Dispose(bool full) {
        if (full) {
            Fonts.Clear();
            NamedObjects = null;
        }
        IsClosed = true;
    }

    /// <summary>
    /// The font form fields fall back to: the shared font, regular Helvetica at 8 points until one
    /// is set.
    /// </summary>
    internal static FontBase GetDefaultFont() {
        if (Shared == null) {
            Shared = new TextLayoutEngine(FontFamilyName.Helvetica, 8f, FontStyleFlags.Regular);
        }
        return Shared;
    }

    /// <summary>The reader the document owns.</summary>
    internal override PdfReader GetReader() {
        return documentReader;
    }

    /// <summary>The document's object table.</summary>
    internal override IndirectObjectTable GetObjectTable() {
        return objectTable;
    }
}
