/*
 * Reads a PDF from a stream. Most constructors reject a null stream with NullReferenceException
 * and hand the stream, together with this reader, to a PdfDocumentReader. The embedded
 * constructors instead take an object number, a stream dictionary and a trailer. Parsed objects,
 * their cross-reference pointers and their object-stream entries are kept in dictionaries keyed by
 * object number or stream reference. ObjectPointer records where an object lives: at a byte
 * offset, as a free entry, or packed inside an object stream.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class PdfReader : IDisposable {
    private PdfDocumentReader documentReader;
    private PropertyBag trailer;
    private Stream stream;
    private int objectCount;

    private bool isOpen;
    private PdfDocumentBase owner;

    private long startXref;

    private NodeValue root;

    private ObjectStreamRef currentStream;

    /// <summary>
    /// Maps each object number to one cross-reference pointer, since dictionary keys are unique.
    /// </summary>
    private Dictionary<long, ObjectPointer> pointers = new Dictionary<long, ObjectPointer>();

    private Stack<IndirectObjectId> parseStack = new Stack<IndirectObjectId>();

    private Dictionary<long, IndirectObjectId> objects;

    internal bool IsStrict;
    internal bool AllowRecovery;

    private int objectNumber;

    internal bool KeepObjects = false;
    internal bool IsWriting = false;
    internal bool IsFinalized = false;

    private Dictionary<ObjectStreamRef, ObjectEntry> entries;

    private PropertyBag streamDictionary;

    private IndirectObjectTable resources;

    private bool isParsed;

    private bool isEmbedded;
    private bool hasErrors;
    private bool isLinearized;
    private bool isRepaired;
    private bool isXrefStream;
    private bool loadFonts;
    private bool loadImages;

    private Dictionary<NodeValue, object> cache;

    private Dictionary<long, long> renumbering;

    private List<IndirectObjectId> pending;

    internal bool KeepStreams;
    internal bool IsCompressed;

    internal LoadedPdfDocument Security;

    internal PropertyBag Info;

    internal List<long> Offsets;

    internal Dictionary<object, object> Tokens;

    internal Dictionary<string, NodeValue> NamedDestinations;

    /// <summary>
    /// The strict, recovery and keep-objects flags are all set before the PdfDocumentReader is
    /// built around this reader.
    /// </summary>
    internal PdfReader(Stream input, bool strict, bool allowRecovery, bool keepObjects) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }

        IsStrict = strict;
        AllowRecovery = allowRecovery;
        KeepObjects = keepObjects;
        stream = input;
        documentReader = new PdfDocumentReader(input, this);
    }

    /// <summary>
    /// Leaves IsStrict, AllowRecovery and KeepObjects false.
    /// </summary>
    public PdfReader(Stream input) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }
        stream = input;
        documentReader = new PdfDocumentReader(input, this);
    }

    public PdfReader(Stream input, bool strict) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }
        IsStrict = strict;
        stream = input;
        documentReader = new PdfDocumentReader(input, this);
    }

    internal PdfReader(Stream input, bool strict, bool allowRecovery) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }
        IsStrict = strict;
        AllowRecovery = allowRecovery;
        stream = input;
        documentReader = new PdfDocumentReader(input, this);
    }

    /// <summary>
    /// Creates a reader with no stream and no PdfDocumentReader; the embedded constructors build on
    /// it.
    /// </summary>
    public PdfReader() { }

    /// <summary>
    /// Embedded form without a stream, so documentReader stays null here, unlike the overload below
    /// that receives one.
    /// </summary>
    internal PdfReader(int number, PropertyBag dictionary, PropertyBag trailerDictionary) : this() {
        objectNumber = number;
        isEmbedded = true;
        streamDictionary = dictionary;
        trailer = trailerDictionary;
    }

    internal PdfReader(int number, PropertyBag dictionary, PropertyBag trailerDictionary, PdfDocumentReader reader) : this() {
        objectNumber = number;
        isEmbedded = true;
        streamDictionary = dictionary;
        trailer = trailerDictionary;
        documentReader = reader;
    }

    /// <summary>
    /// The lenient flag goes to the PdfDocumentReader, not to IsStrict or AllowRecovery.
    /// </summary>
    internal PdfReader(bool lenient, Stream input) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }
        stream = input;
        documentReader = new PdfDocumentReader(input, this, lenient);
    }

    /// <summary>
    /// Stores the given LoadedPdfDocument as Security before the document reader is built.
    /// </summary>
    internal PdfReader(Stream input, LoadedPdfDocument security) {
        if (input == null) {
            throw new NullReferenceException(StringLookup.Get(-1029354187));
        }
        Security = security;
        stream = input;
        documentReader = new PdfDocumentReader(input, this);
    }

    /// <summary>
    /// Delegates to Dispose(true); this overload does not suppress finalization.
    /// </summary>
    public void Dispose() {
        Dispose(true);
    }

    /// <summary>
    /// Closes the input stream (when disposing) and marks the reader closed.
    /// </summary>
    private void Dispose(bool disposing) {
        if (disposing && stream != null) {
            stream.Dispose();
            stream = null;
        }
        isOpen = false;
    }

    /// <summary>
    /// Pairs a parsed object with the object-stream reference it came from.
    /// </summary>
    internal sealed class ObjectEntry {
        public IndirectObjectId Object;

        public ObjectStreamRef Reference;

        public ObjectEntry(IndirectObjectId node, ObjectStreamRef reference) {
            Object = node;
            Reference = reference;
        }
    }

    /// <summary>
    /// Cross-reference entry. Normal and Free entries carry a byte offset plus the object and
    /// generation numbers taken from the node, while a Packed entry names its container stream and
    /// its owning reader.
    /// </summary>
    public sealed class ObjectPointer {
        private long objectNumber;
        private long offset;

        public int Generation;

        private ObjectStreamRef containerStream;

        private PdfReader reader;

        public EntryKind Mode;

        /// <summary>
        /// The node must not be null, since it supplies the object and generation numbers; the mode
        /// starts as Normal.
        /// </summary>
        public ObjectPointer(long position, IndirectObjectId node) {
            if (node == null) {
                throw new ArgumentNullException(StringLookup.Get(-1029610149));
            }

            offset = position;
            Generation = node.GenerationNumber;
            objectNumber = node.ObjectNumber;
            Mode = EntryKind.Normal;
        }

        /// <summary>
        /// Same as the form above, except that isFree set to true turns the entry into a Free one.
        /// </summary>
        public ObjectPointer(long position, IndirectObjectId node, bool isFree) : this(position, node) {
            if (node == null) {
                throw new ArgumentNullException(StringLookup.Get(-1029610172));
            }

            Mode = isFree ? EntryKind.Free : EntryKind.Normal;
        }

        /// <summary>
        /// Packed entries store the node's object number in offset and leave objectNumber and
        /// Generation at zero.
        /// </summary>
        public ObjectPointer(PdfReader owner, ObjectStreamRef container, IndirectObjectId node) {
            reader = owner;
            containerStream = container;
            offset = node.ObjectNumber;
            Mode = EntryKind.Packed;
        }
    }

    /// <summary>
    /// The value an indirect reference points at (following references to references); any other
    /// value, or null, as it is.
    /// </summary>
    internal static NodeValue Resolve(NodeValue value) {
        ItemWrapper reference = value as ItemWrapper;
        while (!ReferenceEquals(reference, null)) {
            value = reference.GetValue();
            reference = value as ItemWrapper;
        }
        return value;
    }

    internal static NodeValue Dereference(NodeValue value) {
        return Resolve(value);
    }

    internal NodeValue ResolveObject(NodeValue value) {
        return Resolve(value);
    }

    /// <summary>
    /// The document catalog: the root the reader found, resolved.
    /// </summary>
    internal PropertyBag GetCatalog() {
        return Resolve(root) as PropertyBag;
    }

    /// <summary>
    /// The map of objects seen by the reader, keyed by value identity (created on first use).
    /// </summary>
    internal Dictionary<NodeValue, object> GetPageMap() {
        if (cache == null) {
            cache = new Dictionary<NodeValue, object>(ReferenceComparers.Instance);
        }
        return cache;
    }

    /// <summary>
    /// Sets the document the reader belongs to.
    /// </summary>
    internal void SetOwner(PdfDocumentBase document) {
        owner = document;
    }

    /// <summary>
    /// The document this reader belongs to (set through SetOwner).
    /// </summary>
    internal PdfDocumentBase GetDocument() {
        return owner;
    }

    /// <summary>
    /// The stream the document is read from.
    /// </summary>
    internal Stream GetStream() {
        return stream;
    }

    /// <summary>
    /// Whether the reader reads its objects from a file (it has a document reader over a stream).
    /// </summary>
    internal bool HasDocumentReader() {
        return documentReader != null;
    }
}
