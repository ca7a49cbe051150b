/*
 * Embedded file entry built either from caller data or from a path. Caller data is wrapped in a
 * StreamEntry named from the file name and extension; the path form keeps the stream as its
 * source.
 */
using System;
using System.IO;

internal sealed partial class EmbeddedFile : IEmbeddedFile
{
    private Stream source;
    private MediaKind mediaKind;
    internal StreamEntry OutputWriter;
    internal bool IsEmbedded;
    private string name;
    private string description;
    private string extension;

    public EmbeddedFile(string fileName, Stream data, string fileExtension)
    {
        if (data == null)
            throw new ArgumentNullException(StringLookup.Get(-1029579535));
        // This constructor also rejects a null or empty extension; the explicit-kind constructor
        // checks only data.
        if (string.IsNullOrEmpty(fileExtension))
            throw new ArgumentNullException(StringLookup.Get(-1029579526));
        extension = NormalizeExtension(fileExtension);
        // The entry name joins fileName, a looked-up separator and the normalized extension, in
        // that order.
        OutputWriter = new StreamEntry(fileName + StringLookup.Get(-1029362036) + extension, data);
        // The media kind is detected from the data here, while the four-argument constructor takes
        // the caller's kind.
        mediaKind = DetectMediaKind(data);
        name = fileName;
    }

    public EmbeddedFile(string fileName, Stream data, string fileExtension, MediaKind kind)
    {
        if (data == null)
            throw new ArgumentNullException(StringLookup.Get(-1029579545));
        extension = NormalizeExtension(fileExtension);
        OutputWriter = new StreamEntry(fileName + StringLookup.Get(-1029362036) + extension, data);
        mediaKind = kind;
        name = fileName;
    }

    /// <summary>
    /// Derives the name and extension from the path and keeps the stream in source; OutputWriter
    /// stays null on this path.
    /// </summary>
    internal EmbeddedFile(string path, Stream data, bool embedded)
    {
        mediaKind = DetectMediaKind(data);
        source = data;
        IsEmbedded = embedded;
        name = GetFileName(path);
        extension = GetExtension(path);
    }

    /// <summary>
    /// The extension without its leading dots, in lower case ("" for none).
    /// </summary>
    private static string NormalizeExtension(string value)
    {
        return (value ?? string.Empty).TrimStart('.').ToLowerInvariant();
    }

    private static string GetFileName(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }

    private static string GetExtension(string path)
    {
        return NormalizeExtension(Path.GetExtension(path));
    }

    /// <summary>
    /// Sound when the data starts as a sound file does (RIFF WAVE, AIFF, FLAC, MP3 with an ID3 tag
    /// or a frame header), video otherwise. A seekable stream is left where it was; one that cannot
    /// seek is not read and counts as video.
    /// </summary>
    private static MediaKind DetectMediaKind(Stream data)
    {
        byte[] head = new byte[12];
        int count = 0;
        if (data != null && data.CanSeek)
        {
            long position = data.Position;
            count = data.Read(head, 0, head.Length);
            data.Position = position;
        }
        string text = System.Text.Encoding.ASCII.GetString(head, 0, count);
        bool sound = (text.StartsWith("RIFF") && text.EndsWith("WAVE")) || (text.StartsWith("FORM") && text.EndsWith("AIFF"))
            || text.StartsWith("fLaC") || text.StartsWith("ID3") || (count > 1 && head[0] == 0xFF && (head[1] & 0xE0) == 0xE0);
        return sound ? MediaKind.Sound : MediaKind.Video;
    }

    /// <summary>
    /// The data under the file's name (its extension taken from the name).
    /// </summary>
    internal EmbeddedFile(string fileName, byte[] data)
        : this(fileName, new MemoryStream(data))
    {
    }

    internal EmbeddedFile(string fileName, Stream data)
        : this(GetFileName(fileName), data, GetExtension(fileName), DetectMediaKind(data))
    {
    }

    /// <summary>
    /// The file's name with its extension.
    /// </summary>
    string IEmbeddedFile.GetFileName()
    {
        return string.IsNullOrEmpty(extension) ? name : name + StringLookup.Get(-1029362036) + extension;
    }

    /// <summary>
    /// Renames the file (name and extension from the new name).
    /// </summary>
    internal void SetFileName(string fileName)
    {
        name = GetFileName(fileName);
        extension = GetExtension(fileName);
    }
}
