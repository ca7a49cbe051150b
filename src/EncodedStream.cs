/*
 * Builds a font program from font data in one of two ways. From a stream, the whole contents are
 * first copied into a new MemoryStream, which LoadFromStream then reads. From a non-empty file
 * path, LoadFromPath reads the data and IsPathBased is set. A third constructor takes metrics,
 * source stream, resource cache, path and size from another instance without loading anything.
 * Null arguments are rejected before any state other than the font key is set.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Font program whose data comes from a stream or from a file path.
/// </summary>
internal sealed partial class EncodedStream : FontProgram
{
    private Stream _sourceStream;
    internal bool IsPathBased;
    private string _path;
    private float _size;
    private FontDescriptor _descriptor;
    private PropertyBag _fontDictionary;
    private PropertyBag _descendantDictionary;
    private PropertyBag _descriptorDictionary;
    private PdfStreamObject _programStream;
    private PdfStreamObject _unicodeStream;
    private PdfStreamObject _extraStream;
    private FontMetrics _metrics;
    private List<RankedItem> _rankedItems;
    internal bool IsCompressed;
    private string _name;
    internal FontFaceInfo ResourceCache;
    private FontOptions _options;
    private bool _isLoaded;
    private bool _isParsed;
    private bool _isEmbedded;
    private bool _isSymbolic;
    internal bool IsMirrored;
    private bool _isVertical;
    private bool _keepSourceStream;
    internal bool IsValidated;
    private string _fontKey = string.Empty;
    internal string FamilyName = string.Empty;

    /// <summary>
    /// Static, so one lock object is shared by every instance.
    /// </summary>
    private static object _syncRoot = new object();

    internal EncodedStream(Stream stream, float size, FontOptions options, string fontKey)
    {
        _fontKey = fontKey;
        if (stream == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029651484));
        }
        _sourceStream = stream;
        _size = size;
        _options = options;
        // Loading reads only the in-memory copy, while _sourceStream still refers to the caller's
        // stream.
        MemoryStream buffer = new MemoryStream();
        CopyStream(buffer, stream);
        LoadFromStream(buffer);
    }

    public EncodedStream(Stream stream, float size, FontOptions options, bool keepSourceStream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029651695));
        }
        _sourceStream = stream;
        _size = size;
        _options = options;
        // Only this overload records keepSourceStream; the font-key overload leaves it false.
        _keepSourceStream = keepSourceStream;
        MemoryStream buffer = new MemoryStream();
        CopyStream(buffer, _sourceStream);
        LoadFromStream(buffer);
    }

    /// <summary>
    /// Options, flags and dictionaries keep their defaults here, and no load method runs.
    /// </summary>
    public EncodedStream(EncodedStream source)
    {
        if (source == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029651686));
        }
        _metrics = source._metrics;
        _sourceStream = source._sourceStream;
        ResourceCache = source.GetResourceCache();
        _path = source.GetPath();
        _size = source.GetSize();
    }

    internal EncodedStream(string path, float size, FontOptions options)
    {
        if (path == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029651705));
        }
        // An empty path gets its own ArgumentException, separate from the null case.
        if (path.Length == 0)
        {
            throw new ArgumentException(StringLookup.Get(-1029651664));
        }
        _path = path;
        IsPathBased = true;
        _size = size;
        _options = options;
        LoadFromPath();
    }

    internal FontFaceInfo GetResourceCache()
    {
        return ResourceCache;
    }

    internal string GetPath()
    {
        return _path;
    }

    internal float GetSize()
    {
        return _size;
    }

    private static void CopyStream(Stream target, Stream source)
    {
        source.CopyTo(target);
    }

    /// <summary>
    /// Reads the font file's tables (the first font of a collection) from the copied bytes; bytes that
    /// are not a font leave it unloaded.
    /// </summary>
    private void LoadFromStream(MemoryStream buffer)
    {
        LoadFromBytes(buffer.ToArray());
    }

    private void LoadFromPath()
    {
        LoadFromBytes(File.ReadAllBytes(_path));
    }

    private void LoadFromBytes(byte[] data)
    {
        foreach (uint offset in FontMetrics.GetFontOffsets(data))
        {
            _metrics = FontMetrics.Read(data, offset);
            break;
        }
        if (_metrics == null)
        {
            return;
        }
        FamilyName = _metrics.FamilyName ?? string.Empty;
        _name = _metrics.PostScriptName;
        _isLoaded = true;
    }
}
