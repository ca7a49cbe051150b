/*
 * Loads a PDF document from a byte array or a stream, optionally with a password, a read-only flag
 * and a leave-open flag, and tracks parsing, ownership and lifecycle state in many flags.
 * Byte-array overloads turn the data into a stream with CreateStream, chain to the matching stream
 * overload, and then mark the stream as owned. Stream overloads reject null and zero-length input
 * before calling Parse. The overload with an errors list records failures instead of throwing.
 * Dispose chooses between two cleanup paths based on ShouldCloseStream().
 */
using System;
using System.Collections.Generic;
using System.IO;
using SkiaSharp;

internal sealed partial class LoadedPdfDocument : PdfDocumentBase, IDisposable
{
   internal bool isEncrypted;

   internal int currentIndex = -1;

   internal bool isLinearized;

   internal bool isStrict = false;

   /// <summary>
   /// The password-taking stream constructors store the password here.
   /// </summary>
   internal string sourceName;

   internal Stream sourceStream;

   private bool autoClose = true;

   private bool isLoaded = false;

   private LoadedForm formContext;

   private PdfReader documentReader;

   private IndirectObjectTable objectTable;

   private ArchiveCipher securityHandler;

   /// <summary>
   /// Set to true only by the byte-array constructors.
   /// </summary>
   private bool ownsStream = false;

   private bool isClosed = false;

   internal DocumentInfoDictionary resources;

   private ColorSpace colorSpace;

   private MemoryStream buffer = new MemoryStream();

   private ResourceCatalog catalog;

   private string fileName;

   private cpo pageTree;

   private ContentGroup contentGroup;

   private bool isModified;

   private bool isCompressed;

   private bool isTagged;

   internal string version;

   private DocumentSource source;

   private bool isParsed;

   private bool isRepaired;

   /// <summary>
   /// Set only by the internal overloads that take leaveOpen.
   /// </summary>
   internal bool keepOpen;

   private FolderView folderView;

   /// <summary>
   /// The root of the outline (bookmark) tree that bookmarks added to this document go to; it
   /// starts empty, the outline of the loaded file is not read into it.
   /// </summary>
   private NativeBookmarkCollection outlines;

   /// <summary>
   /// Static, so one value is shared by every document.
   /// </summary>
   private static Stream sharedStream = null;

   internal List<ImageType> pages = null;

   private bool fromBytes;

   private bool isImported;

   internal bool isReadOnly = default;

   private int pageCount;

   private bool isOptimized;

   private List<long> offsets = new List<long>();

   internal bool isEnabled = true;

   internal bool useCompression;

   private bool hasSignatures;

   internal bool hasLinks;

   internal Dictionary<string, string> metaDictionary = new Dictionary<string, string>();

   internal Dictionary<long, FontBase> objectOffsets = new Dictionary<long, FontBase>();

   private bool hasJavaScript;

   private tf trailer = null;

   private fu fontCache = null;

   private Dictionary<DocumentRenderer, object> renderers = null;

   internal bool warnOnly;

   internal bool isBlank;

   internal DocumentSource firstPage;

   internal List<PageSession> blocks = new List<PageSession>();

   /// <summary>
   /// The overload with an errors list hands this same list to its caller.
   /// </summary>
   internal List<FontException> failures = new List<FontException>();

   internal bool parsingFailed;

   private bool isMerged = false;

   private PdfDocumentBase parent;

   private bool isCopy = false;

   private bool hasXfa;

   private bool hasAcroForm;

   internal List<Annotation> objectRefs = new List<Annotation>();

   private bool isSplit;

   private ItemCollection items = new ItemCollection();

   internal DocumentSource lastPage;

   private bool isPortfolio;

   private SceneNode sceneRoot;

   private int revision = 0;

   private List<bjm> layers = null;

   private bool isFlattened;

   private bool isEmbedded;

   private bool isSubset;

   private dgn structureTree;

   internal bool isMarked;

   private DictionaryHolder dictionaryHolder;

   internal List<EmbeddedFont> annotations = null;

   internal bool isDirty;

   private bool isSaving = false;

   private bool isPrinting;

   private bool isRendering;

   private ErrorHandler errorHandler;

   private AfterSaveHandler afterSaveHandler;

   private ContentLoadHandler contentLoadHandler;

   private BeforeRenderHandler beforeRenderHandler;

   private ResourceHandler resourceHandler;

   private RenderContext6 renderContext;

   internal bool isStreaming = false;

   /// <summary>
   /// Static and initially true, shared by all instances.
   /// </summary>
   internal static bool isDebug = true;

   private acd settings;

   private bool isDisposed = false;

   public LoadedPdfDocument()
   {
   }

   public LoadedPdfDocument(byte[] data)
      : this(CreateStream(data))
   {
      // These lines run after the chained stream constructor has finished, so fromBytes and
      // ownsStream are still false while that constructor calls Parse.
      fromBytes = true;
      ownsStream = true;
   }

   public LoadedPdfDocument(byte[] data, bool readOnly)
      : this(CreateStream(data), readOnly)
   {
      fromBytes = true;
      ownsStream = true;
   }

   public LoadedPdfDocument(byte[] data, string password)
      : this(CreateStream(data), password)
   {
      fromBytes = true;
      // SetPassword receives the password after the chained stream overload has already stored it in
      // sourceName.
      SetPassword(password);
      ownsStream = true;
   }

   public LoadedPdfDocument(byte[] data, string password, bool readOnly)
      : this(CreateStream(data), password, readOnly)
   {
      fromBytes = true;
      SetPassword(password);
      ownsStream = true;
   }

   public LoadedPdfDocument(Stream stream)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029570950));
      }

      // Stream.Length is read, so the stream must support seeking. A zero length is reported as a
      // FontException, not an ArgumentException.
      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      if (stream.Position != 0L)
      {
         // Moves the stream back to position 0 before Parse sees it.
         stream.Position = 0L;
      }

      Parse(stream);
   }

   public LoadedPdfDocument(Stream stream, bool readOnly)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029570969));
      }

      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      // It is GetSeekableStream's result, not the caller's stream, that is rewound and passed to Parse.
      Stream input = GetSeekableStream(stream);
      isReadOnly = readOnly;
      if (input.Position != 0L)
      {
         input.Position = 0L;
      }

      Parse(input);
   }

   internal LoadedPdfDocument(Stream stream, bool readOnly, bool leaveOpen)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571184));
      }

      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      Stream input = GetSeekableStream(stream);
      isReadOnly = readOnly;
      keepOpen = leaveOpen;
      if (input.Position != 0L)
      {
         input.Position = 0L;
      }

      Parse(input);
   }

   public LoadedPdfDocument(Stream stream, string password)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571171));
      }

      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      // Only null is rejected, so an empty password gets through. The password overloads neither
      // pass the stream through GetSeekableStream nor rewind it.
      if (password == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571194));
      }

      sourceName = password;
      Parse(stream);
   }

   public LoadedPdfDocument(Stream stream, string password, bool readOnly)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571149));
      }

      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      if (password == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571140));
      }

      isReadOnly = readOnly;
      sourceName = password;
      Parse(stream);
   }

   internal LoadedPdfDocument(Stream stream, string password, bool readOnly, bool leaveOpen)
   {
      if (stream == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571159));
      }

      if (stream.Length == 0L)
      {
         throw new FontException(StringLookup.sfz(-1029570644));
      }

      if (password == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029571118));
      }

      isReadOnly = readOnly;
      keepOpen = leaveOpen;
      sourceName = password;
      Parse(stream);
   }

   internal LoadedPdfDocument(Stream stream, string password, out List<FontException> errors)
   {
      try
      {
         // Set before any check, and this constructor never resets it.
         parsingFailed = true;
         if (stream == null)
         {
            throw new System.ArgumentNullException(StringLookup.sfz(-1029571105));
         }

         if (stream.Length == 0L)
         {
            throw new FontException(StringLookup.sfz(-1029570644));
         }

         sourceName = password;
         Stream input = GetSeekableStream(stream);
         if (input.Position != 0L)
         {
            input.Position = 0L;
         }

         Parse(input);
      }
      catch (Exception ex)
      {
         // Any exception, including one from the null or length checks, is caught here. Only its
         // message survives, wrapped in a new FontException.
         failures.Add(new FontException(ex.Message));
      }

      // errors refers to the live failures list itself, so entries added later also show up to the
      // caller.
      errors = failures;
   }

   public void Dispose()
   {
      if (ShouldCloseStream())
      {
         Dispose(true);
      }
      else
      {
         DisposeLeavingStreamOpen(true);
      }

      // Called on either cleanup path, once that path has run.
      GC.SuppressFinalize(this);
   }

   /// <summary>
   /// These signatures match the handler fields declared above.
   /// </summary>
   public delegate void ErrorHandler(object sender, DocumentErrorEventArgs args);

   public delegate void AfterSaveHandler(object sender, SpacingInfo args);

   public delegate void ContentLoadHandler(object sender, ScaleSettings args);

   public delegate void ResourceHandler(object sender, DocumentResourceEventArgs args);

   public delegate void BeforeRenderHandler(object sender, TextRun args);

   private sealed partial class ItemCursor
   {
      public int position;

      private List<NativeBookmarkCollection> bookmarks;

      public ItemCursor(List<NativeBookmarkCollection> bookmarks)
      {
         // Keeps the bookmark list and starts at position 0. The two-argument constructor then
         // overrides the position.
         this.bookmarks = bookmarks;
         position = 0;
      }

      public ItemCursor(List<NativeBookmarkCollection> bookmarks, int start)
         : this(bookmarks)
      {
         position = start;
      }
   }

   /// <summary>
   /// The stream the byte-array constructors read from.
   /// </summary>
   private static Stream CreateStream(byte[] data)
   {
      return new MemoryStream(data);
   }

   /// <summary>
   /// Parses the PDF in the stream: the header version, the cross-reference sections and trailer,
   /// the encryption (opened with the password kept in sourceName, none when null) and the number
   /// of pages. A file that is not a PDF gives FontException.
   /// </summary>
   private void Parse(Stream stream)
   {
      sourceStream = stream;
      XrefTableReader reader = new XrefTableReader(stream);
      reader.ReadDocument(sourceName);
      stream.Position = 0L;
      byte[] header = new byte[8];
      stream.Read(header, 0, header.Length);
      version = System.Text.Encoding.ASCII.GetString(header, 5, 3);
      isEncrypted = reader.Trailer.ContainsKey("Encrypt");
      object count = reader.Get(reader.Get(reader.Get(reader.Trailer, "Root") as Dictionary<string, object>, "Pages") as Dictionary<string, object>, "Count");
      pageCount = count is long ? (int)(long)count : 0;
      isParsed = true;
      isLoaded = true;
   }

   /// <summary>
   /// The number of pages the page tree of the parsed document counts.
   /// </summary>
   internal int GetPageCount()
   {
      return pageCount;
   }

   /// <summary>
   /// Keeps the password the document was opened with.
   /// </summary>
   private void SetPassword(string password)
   {
      sourceName = password;
   }

   /// <summary>
   /// The stream to parse: the given one when it can seek, otherwise a copy of it in memory.
   /// </summary>
   private Stream GetSeekableStream(Stream stream)
   {
      if (stream.CanSeek)
      {
         return stream;
      }
      MemoryStream copy = new MemoryStream();
      stream.CopyTo(copy);
      return copy;
   }

   /// <summary>
   /// The root of the outline (bookmark) tree, created on first use.
   /// </summary>
   internal NativeBookmarkCollection GetOutlines()
   {
      if (outlines == null)
      {
         outlines = new NativeBookmarkCollection();
      }
      return outlines;
   }

   /// <summary>
   /// The document's form (its fields), as PdfDocumentBase gives it to signatures and fields.
   /// </summary>
   internal override Session GetForm()
   {
      return formContext;
   }

   /// <summary>
   /// The document's form, typed as the loaded form.
   /// </summary>
   internal LoadedForm GetAcroForm()
   {
      return formContext;
   }

   /// <summary>
   /// True when disposing also closes the source stream: the document made the stream itself (the
   /// byte-array constructors) or the caller did not ask to leave it open.
   /// </summary>
   internal bool ShouldCloseStream()
   {
      return ownsStream || !keepOpen;
   }

   /// <summary>
   /// Full cleanup: closes the source stream, then runs the cleanup that DisposeLeavingStreamOpen does.
   /// </summary>
   internal void Dispose(bool disposing)
   {
      if (disposing && sourceStream != null)
      {
         sourceStream.Dispose();
         sourceStream = null;
      }
      DisposeLeavingStreamOpen(disposing);
   }

   /// <summary>
   /// Cleanup that leaves the source stream open: releases the document's own buffer and marks
   /// the document closed.
   /// </summary>
   private void DisposeLeavingStreamOpen(bool disposing)
   {
      if (disposing)
      {
         buffer.Dispose();
      }
      isClosed = true;
      isLoaded = false;
   }

   /// <summary>
   /// A loaded document is written back unless it was opened read-only.
   /// </summary>
   internal override bool IsInteractive()
   {
      return !isReadOnly;
   }

   /// <summary>
   /// Whether the document was opened read-only.
   /// </summary>
   internal bool IsReadOnly()
   {
      return isReadOnly;
   }

   /// <summary>
   /// The pages of the document (the page sessions kept in blocks), in file order.
   /// </summary>
   internal PageSessionList GetPages()
   {
      return new PageSessionList(blocks);
   }

   /// <summary>
   /// The reader the document's objects are resolved through, owned by the document; made on
   /// first use.
   /// </summary>
   internal override PdfReader GetReader()
   {
      if (documentReader == null)
      {
         documentReader = new PdfReader();
         documentReader.SetOwner(this);
      }
      return documentReader;
   }

   /// <summary>
   /// The root of the page tree (the catalog's /Pages node), wrapped like a page of the document
   /// for its dictionary; null while the document has no catalog.
   /// </summary>
   internal PageSession GetPdfPagesObj()
   {
      PropertyBag pages = GetRoot() == null ? null : PdfReader.Resolve(GetRoot().Get("Pages")) as PropertyBag;
      return pages == null ? null : new PageSession(this, GetReader(), pages);
   }

   /// <summary>
   /// The document's catalog: the root its reader found (null while the reader holds none).
   /// </summary>
   internal override PropertyBag GetRoot()
   {
      return GetReader().GetCatalog();
   }

   /// <summary>
   /// The table of the indirect objects added to the document, made on first use.
   /// </summary>
   internal override IndirectObjectTable GetObjectTable()
   {
      if (objectTable == null)
      {
         objectTable = new IndirectObjectTable();
      }
      return objectTable;
   }

   /// <summary>
   /// The settings the document is saved with.
   /// </summary>
   private WriterOptions writerOptions = new WriterOptions();

   internal WriterOptions GetSettings()
   {
      return writerOptions;
   }

   /// <summary>
   /// Saves the document to the stream: the bytes it was read from, which an incremental save
   /// keeps as they are. The loaded model reads no objects of its own (no catalog, pages or
   /// fields), so there are no changed objects to write after them.
   /// </summary>
   internal void Save(Stream output)
   {
      sourceStream.Position = 0L;
      sourceStream.CopyTo(output);
   }
}
