/*
 * Builds a font object from a name, a stream, another EmbeddedFont or a FontOptions bundle. Each
 * constructor first decides whether the font is embedded, simple, compact, subset-skipped, bold or
 * vertical, and calls a Load overload last, so Load always sees the final flags. The constructors
 * that copy an existing font take its name and then either reload from it or take its Load()
 * result and release it. Dispose delegates to Release(true).
 */
using System;
using System.Text;
using SkiaSharp;
internal sealed partial class EmbeddedFont : FontBase, IDisposable
{
    private bool isStandard;

    private FontProgram fontProgram = null;

    private bool isSimple;

    private bool initialized = false;

    private FontMetrics metrics = null;

    private bool useCompact;

    private bool isCopied = false;

    private bool skipSubset;

    private bool isBold;

    private bool isVertical = false;

    private string fontName;

    private EncodingInfo encodingInfo;

    private bool disposed = false;

    internal bool IsEmbedded = false;

    internal int Weight;

    private bool released = false;

    /// <summary>
    /// Starts true, so constructors without an embed argument embed the font unless options change
    /// it.
    /// </summary>
    private bool embedFont = true;

    private string encodingName = string.Empty;

    public EmbeddedFont(string name, float size) : base(size)
    {
        this.Load(name, FontStyleFlags.Regular);
    }
    public EmbeddedFont(string name, float size, FontStyleFlags style) : base(size)
    {
        // Only the exact value Bold sets isBold; any other style value leaves it false.
        if (style == FontStyleFlags.Bold)
        {
            this.isBold = true;
        }
        this.Load(name, style);
    }
    public EmbeddedFont(string name, bool embed, FontStyleFlags style, float size) : base(size)
    {
        embedFont = embed;
        // Not embedding makes the font simple and, below, compact; embedding leaves both at false.
        if (!embed)
        {
            isSimple = !embed;
        }
        if (style == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        useCompact = !embed;
        this.Load(name, style);
    }
    public EmbeddedFont(System.IO.Stream stream, float size, FontStyleFlags style) : base(size)
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        // The stream must allow seeking and reading because it is rewound to the start before Load
        // reads it; otherwise FontException is thrown.
        if (!stream.CanSeek || !stream.CanRead)
        {
            throw new FontException("Stream not readable while embedding font");
        }
        if (style == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        this.Load(stream, style);
    }
    /// <summary>
    /// Unlike the stream constructor above, this one neither checks CanSeek and CanRead nor rewinds
    /// the stream itself.
    /// </summary>
    public EmbeddedFont(System.IO.Stream stream, bool embed, FontStyleFlags style, float size) : base(size)
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        embedFont = embed;
        if (!embed)
        {
            isSimple = !embed;
        }
        if (style == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        useCompact = !embed;
        this.Load(stream, style);
    }
    /// <summary>
    /// The subset choice is stored only when embedding; a font that is not embedded becomes simple
    /// and compact instead, and skipSubset stays false.
    /// </summary>
    public EmbeddedFont(System.IO.Stream stream, float size, bool embed, bool subset) : base(size)
    {
        if (!embed)
        {
            isSimple = true;
            useCompact = true;
        }
        else
        {
            skipSubset = !subset;
        }
        embedFont = embed;
        this.Load(stream, FontStyleFlags.Regular);
    }
    public EmbeddedFont(EmbeddedFont font, float size) : base(size, font.GetStyle())
    {
        if (font == null)
        {
            throw new System.ArgumentNullException("font");
        }
        if (font.fontName != null)
        {
            fontName = font.fontName;
        }
        // A compact source is reloaded through Load(font) and nothing more is copied; otherwise
        // the copy takes isCopied, stores the source's Load() result as embedFont and calls
        // Release with the source.
        if (font.useCompact)
        {
            this.Load(font);
            return;
        }
        isCopied = font.isCopied;
        embedFont = font.Load();
        Release(font);
    } 
    /// <summary>
    /// Here IsStandard() drives three flags: false makes the font simple, compact and not embedded, while
    /// true embeds it and sets skipSubset to the negation of IsSubset().
    /// </summary>
    public EmbeddedFont(System.IO.Stream stream, FontOptions options) : base(options.GetSize())
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        if (options == null)
        {
            throw new System.ArgumentNullException("fontDefinition");
        }
        if (!options.IsStandard())
        {
            isSimple = !options.IsStandard();
            useCompact = !options.IsStandard();
        }
        else
        {
            skipSubset = !options.IsSubset();
        }
        embedFont = options.IsStandard();
        isVertical = options.yea();
        this.Load(stream, options.GetStyle());
    }
    internal EmbeddedFont(System.IO.Stream stream, FontOptions options, EncodingInfo encoding) : base(options.GetSize())
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        if (options == null)
        {
            throw new System.ArgumentNullException("fontDefinition");
        }
        // Because && binds tighter than ||, options.SetEmbedded(true) is called when conformance is
        // neither 0 nor Pdf_X1A2001, or whenever the document is already initialized; this happens
        // before any option is read.
        if (!options.IsEmbedded())
        {
            if (GeneratedPdfDocument.Conformance != 0 && GeneratedPdfDocument.Conformance != DocumentSource.Pdf_X1A2001 || GeneratedPdfDocument.IsInitialized)
            {
                options.SetEmbedded(true);
            }
        } 
        isStandard = options.IsStandard();
        isVertical = options.yea();
        embedFont = options.IsEmbedded();
        isSimple = options.IsSimple();
        encodingInfo = encoding;
        encodingName = options.GetEncodingName();
        // Compact output is forced only for a font that is neither simple, embedded nor standard;
        // every other case takes options.IsCompact().
        if (!isSimple && !embedFont && !isStandard)
        {
            useCompact = true;
        }
        else
        {
            useCompact = options.IsCompact();
        }
        skipSubset = options.IsEmbeddedWhole();
        if (options.GetStyle() == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        this.Load(stream, options.GetStyle());
    }
    internal EmbeddedFont(System.IO.Stream stream, float size, FontStyleFlags style, bool simple) : base(size)
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        if (!stream.CanSeek || !stream.CanRead)
        {
            throw new FontException("Stream not readable while embedding font");
        }
        isSimple = simple;
        embedFont = true;
        if (style == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        this.Load(stream, style);
    }
    internal EmbeddedFont(EmbeddedFont font, FontOptions options, float size, EncodingInfo encoding) : base(size, font.GetStyle())
    {
        if (font == null)
        {
            throw new System.ArgumentNullException("font");
        }
        if (font.fontName != null)
        {
            fontName = font.fontName;
        }
        encodingInfo = encoding;
        if (options != null)
        {
            // Captured before the flags change; a source name containing '+' is rewritten through
            // RemoveSubsetTag only when the source's Load() result differs from options.IsEmbedded().
            bool sameEmbedding = font.Load().Equals(options.IsEmbedded());
            isStandard = options.IsStandard();
            isVertical = options.yea();
            embedFont = options.IsEmbedded();
            isSimple = options.IsSimple();
            encodingName = options.GetEncodingName();
            if (!isSimple && !embedFont && !isStandard)
            {
                useCompact = true;
            }
            else
            {
                useCompact = options.IsCompact();
            }
            skipSubset = options.IsEmbeddedWhole();
            if (options.GetStyle() == FontStyleFlags.Bold)
            {
                isBold = true;
            }
            IsEmbedded = options.alreadyEmbedded;
            SetStyle(options.GetStyle());
            if (font.GetMetrics().PostScriptName != null && font.GetMetrics().PostScriptName.Contains("+") && !sameEmbedding)
            {
                fontName = RemoveSubsetTag(font.GetMetrics().PostScriptName);
            }
        }
        // Runs whether or not options were given; with null options only the name and encodingInfo
        // are taken over and the flags keep their defaults.
        this.Load(font);
    }
    internal EmbeddedFont(System.IO.Stream stream, float size, string encoding, bool subset, FontStyleFlags style) : base(size)
    {
        embedFont = true;
        skipSubset = !subset;
        encodingName = encoding;
        if (style == FontStyleFlags.Bold)
        {
            isBold = true;
        }
        this.Load(stream, style);
    }
    internal EmbeddedFont(System.IO.Stream stream, float size, bool embed, string encoding, FontStyleFlags style) : base(size)
    {
        embedFont = embed;
        encodingName = encoding;
        if (!embed)
        {
            isSimple = true;
        }
        useCompact = !embed;
        this.Load(stream, style);
    }
    internal EmbeddedFont(System.IO.Stream stream, float size, bool embed, FontStyleFlags style) : base(size)
    {
        embedFont = embed;
        isSimple = !embed;
        useCompact = !embed;
        if (style == FontStyleFlags.Bold)
        {
            this.isBold = true;
        }
        this.Load(stream, style);
    }
    /// <summary>
    /// Name-based counterpart of the options constructor above: it never reads options.IsCompact(), so
    /// useCompact becomes true only for a font that is neither simple, embedded nor standard, and
    /// isBold is not set.
    /// </summary>
    internal EmbeddedFont(string name, FontOptions options, EncodingInfo encoding) : base(options.GetSize())
    {
        if (name == null)
        {
            throw new System.ArgumentNullException("name");
        }
        if (options == null)
        {
            throw new System.ArgumentNullException("fontDefinition");
        }
        if (!options.IsEmbedded())
        {
            if (GeneratedPdfDocument.Conformance != 0 && GeneratedPdfDocument.Conformance != DocumentSource.Pdf_X1A2001 || GeneratedPdfDocument.IsInitialized)
            {
                options.SetEmbedded(true);
            }
        }
        isStandard = options.IsStandard();
        isVertical = options.yea();
        embedFont = options.IsEmbedded();
        isSimple = options.IsSimple();
        encodingInfo = encoding;
        encodingName = options.GetEncodingName();
        if (!isSimple)
        {
            if (!embedFont && !isStandard)
            {
                useCompact = true;
            }
        }
        skipSubset = options.IsEmbeddedWhole();
        this.Load(name, options.GetStyle());
    }
    /// <summary>
    /// Loads the installed font of the family that best matches the style.
    /// </summary>
    /// <summary>
    /// Binds a font read from a form to its document: the document's shared font names list it,
    /// and the engine, when given, draws for that document. Nothing happens without a font or a
    /// document.
    /// </summary>
    internal static void Load(ref EmbeddedFont font, PdfDocumentBase document, ContentGraphics engine)
    {
        if (font == null || document == null)
            return;
        if (!document.GetFontNames().Contains(font.GetName()))
            document.GetFontNames().Add(font.GetName());
        if (engine != null)
            engine.SetDocument(document);
    }

    private void Load(string name, FontStyleFlags style)
    {
        FontMetrics found = FontCatalog.Find(name, style);
        if (found == null)
        {
            throw new FontException("Font family not installed: " + name);
        }
        SetMetrics(found);
    }
    /// <summary>
    /// Reads the whole stream from its current position; a collection file gives its first font.
    /// </summary>
    private void Load(System.IO.Stream stream, FontStyleFlags style)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        stream.CopyTo(buffer);
        byte[] data = buffer.ToArray();
        FontMetrics read = null;
        foreach (uint offset in FontMetrics.GetFontOffsets(data))
        {
            read = FontMetrics.Read(data, offset);
            break;
        }
        if (read == null)
        {
            throw new FontException("Not a TrueType or OpenType font");
        }
        SetMetrics(read);
    }
    /// <summary>
    /// Takes the metrics and the program of another font.
    /// </summary>
    private void Load(EmbeddedFont font)
    {
        SetMetrics(font.metrics);
        fontProgram = font.fontProgram;
    }
    /// <summary>
    /// Whether the font program is embedded in the PDF.
    /// </summary>
    internal bool Load()
    {
        return embedFont;
    }
    private void SetMetrics(FontMetrics read)
    {
        metrics = read;
        if (fontName == null)
        {
            fontName = read.PostScriptName;
        }
        Weight = read.Weight;
        initialized = true;
    }
    /// <summary>
    /// Takes over the metrics and program of the font this one is copied from.
    /// </summary>
    private void Release(EmbeddedFont font)
    {
        if (!initialized && font.metrics != null)
        {
            SetMetrics(font.metrics);
        }
        fontProgram = font.fontProgram;
    }
    private void Release(bool disposing)
    {
        if (released)
        {
            return;
        }
        if (disposing)
        {
            metrics = null;
            fontProgram = null;
        }
        released = true;
        disposed = true;
    }
    internal FontMetrics GetMetrics()
    {
        return metrics;
    }
    /// <summary>
    /// The name without its subset tag (the six letters and '+' in front).
    /// </summary>
    private static string RemoveSubsetTag(string name)
    {
        return name.Substring(name.IndexOf('+') + 1);
    }
    internal override string GetName()
    {
        return fontName;
    }
    internal override float GetCharWidth(char c)
    {
        return metrics.GetWidth(c);
    }
    internal override int GetAscent()
    {
        return metrics.ToThousandths(metrics.Ascent);
    }
    internal override int GetDescent()
    {
        return metrics.ToThousandths(metrics.Descent);
    }
    /// <summary>
    /// The font as a file of its own when the font is embedded, otherwise null.
    /// </summary>
    internal override byte[] GetFontProgram()
    {
        return embedFont ? metrics.GetFontFile() : null;
    }
    /// <summary>
    /// Flags (fixed pitch 1, symbolic 4 or nonsymbolic 32, italic 64, force bold 262144),
    /// bounding box, italic angle, ascent, descent, cap height and a stem width estimated from the
    /// weight.
    /// </summary>
    internal override int[] GetDescriptor()
    {
        FontMetrics m = metrics;
        int flags = (m.IsFixedPitch ? 1 : 0) | 32 | (m.IsItalic ? 64 : 0) | (isBold && !m.IsBold ? 262144 : 0);
        int stem = 50 + (int)System.Math.Pow(m.Weight / 65.0, 2);
        return new int[] { flags, m.ToThousandths(m.BoundingBox[0]), m.ToThousandths(m.BoundingBox[1]), m.ToThousandths(m.BoundingBox[2]), m.ToThousandths(m.BoundingBox[3]), (int)m.ItalicAngle, GetAscent(), GetDescent(), m.ToThousandths(m.CapHeight), stem };
    }
    internal static readonly System.Text.Encoding DefaultEncoding = new CustomEncoding();
    private static object syncRoot = new object();
    public void Dispose()
    {
        Release(true);
    }
}
