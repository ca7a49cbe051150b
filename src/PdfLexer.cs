/*
 * Holds the lexing state for PDF content: flags for arrays, dictionaries, literal and hex strings,
 * comments and inline images, plus a nesting depth, a token start index and a queue of pending
 * bytes. The public constructor checks its three collaborators and builds a ContentTokenizer over
 * the given ObjectReader. A private constructor reads from an in-memory byte array instead. The
 * nested enum lists the kinds of parse failure.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class PdfLexer
{
    private PdfDocumentReader documentReader;
    private readonly ObjectReader objectReader;
    private readonly ContentTokenizer tokenizer;
    private readonly Queue<int> pendingBytes = new Queue<int>();
    private readonly object operands;
    private readonly PdfReader pdfReader;
    private bool inArray;
    private bool inDictionary;
    private bool inString;
    private bool inHexString;
    private bool inComment;
    private bool inInlineImage;
    internal bool IsEndOfInput;
    private bool skipNext;
    internal bool HasPendingToken;
    private int nestingDepth;
    private int tokenStart;
    /// <summary>
    /// Each lexer gets its own default options instance, so changing one lexer's options leaves the
    /// others alone.
    /// </summary>
    private readonly LexerOptions options = LexerOptions.CreateDefault();

    /// <summary>
    /// Reason why parsing a content stream failed.
    /// </summary>
    private enum PdfParseError
    {
        /// <summary>
        /// No reason was given.
        /// </summary>
        None,
        /// <summary>
        /// Found an unexpected token in the content stream.
        /// </summary>
        Unexpected,
        /// <summary>
        /// Failed to parse a real in the content stream correctly.
        /// </summary>
        BadlyFormedReal,
        /// <summary>
        /// Failed to parse an integer in the content stream correctly.
        /// </summary>
        BadlyFormedInteger,
        /// <summary>
        /// Failed to parse a hex string correctly.
        /// </summary>
        BadlyFormedHexString,
        /// <summary>
        /// Failed to parse a dictionary in the content stream correctly.
        /// </summary>
        BadlyFormedDictionary,
        /// <summary>
        /// Found an inline image, but its length was not specified in bytes.
        /// </summary>
        UnknownStreamLength,
    }

    /// <summary>
    /// Seven fixed string pairs built once for the type. The initializer adds them one by one, so a
    /// duplicate key would throw when the type is first used and leave the class unusable.
    /// </summary>
    private static readonly Dictionary<string, string> replacements = new Dictionary<string, string>
    {
        { StringLookup.Get(-1029608227), StringLookup.Get(-1029608249) },
        { StringLookup.Get(-1029659158), StringLookup.Get(-1029659372) },
        { StringLookup.Get(-1029608198), StringLookup.Get(-1029608220) },
        { StringLookup.Get(-1029323104), StringLookup.Get(-1029317842) },
        { StringLookup.Get(-1029608428), StringLookup.Get(-1029659356) },
        { StringLookup.Get(-1029608417), StringLookup.Get(-1029663129) },
        { StringLookup.Get(-1029608439), StringLookup.Get(-1029317824) },
    };

    /// <summary>
    /// The arguments are checked in this order: source, then document, then reader. When several
    /// are null, the exception names source.
    /// </summary>
    public PdfLexer(PdfDocumentReader document, ObjectReader source, PdfReader reader)
    {
        if (source == null)
            throw new ArgumentNullException(StringLookup.Get(-1029608262));

        if (document == null)
            throw new ArgumentNullException(StringLookup.Get(-1029608281));

        if(reader == null)
            throw new ArgumentNullException(StringLookup.Get(-1029608240));

        objectReader = source;
        documentReader = document;
        pdfReader = reader;
        // The tokenizer is built over the same ObjectReader instance that objectReader holds.
        tokenizer = new ContentTokenizer(source);
    }

    /// <summary>
    /// The in-memory path wraps the bytes in a MemoryStream and skips the argument checks.
    /// documentReader and pdfReader stay null when an instance is created this way.
    /// </summary>
    private PdfLexer(byte[] data)
    {
        objectReader = new ObjectReader(new MemoryStream(data));
        tokenizer = new ContentTokenizer(objectReader);
    }

    /// <summary>
    /// Set when the offset alxp read is not a usable cross-reference offset.
    /// </summary>
    private bool badOffset;

    /// <summary>
    /// Moves to the given offset, dropping any bytes queued from the old position.
    /// </summary>
    internal void alxt(long offset)
    {
        pendingBytes.Clear();
        HasPendingToken = false;
        objectReader.yvj(offset);
    }

    /// <summary>
    /// Reads the startxref keyword at the current position and the offset after it. An offset
    /// that is not a nonnegative integer inside the stream sets the flag qcb gives and reads as -1.
    /// </summary>
    internal long alxp()
    {
        objectReader.yvv();
        long offset;
        badOffset = !long.TryParse(objectReader.yvv(), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out offset)
            || offset >= objectReader.yvk().Length;
        return badOffset ? -1L : offset;
    }

    /// <summary>
    /// True when the last offset alxp read was unusable.
    /// </summary>
    internal bool qcb()
    {
        return badOffset;
    }
}
