/*
 * Holds the lexing state for PDF content: flags for arrays, dictionaries, literal and hex strings,
 * comments and inline images, plus a nesting depth, a token start index and a queue of pending
 * bytes. The public constructor checks its three collaborators and builds a ContentTokenizer over
 * the given ObjectReader. A private constructor reads from an in-memory byte array instead. The
 * nested enum lists the kinds of parse failure. ReadObject reads cross-reference sections, trailers and
 * objects (indirect references become ItemWrappers over the objects, read on first use through the
 * cross-reference entries); RebuildObjectOffsets rebuilds the entries by scanning the file for object headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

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
    /// Set when the offset ReadStartXref read is not a usable cross-reference offset.
    /// </summary>
    private bool badOffset;

    /// <summary>
    /// Moves to the given offset, dropping any bytes queued from the old position.
    /// </summary>
    internal void Seek(long offset)
    {
        pendingBytes.Clear();
        HasPendingToken = false;
        objectReader.SetPosition(offset);
    }

    /// <summary>
    /// Reads the startxref keyword at the current position and the offset after it. An offset
    /// that is not a nonnegative integer inside the stream sets the flag HasBadOffset gives and reads as -1.
    /// </summary>
    internal long ReadStartXref()
    {
        objectReader.ReadToken();
        long offset;
        badOffset = !long.TryParse(objectReader.ReadToken(), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out offset)
            || offset >= objectReader.GetStream().Length;
        return badOffset ? -1L : offset;
    }

    /// <summary>
    /// True when the last offset ReadStartXref read was unusable.
    /// </summary>
    internal bool HasBadOffset()
    {
        return badOffset;
    }

    /// <summary>
    /// The cross-reference entry of the indirect object being read, so a dictionary or array can
    /// be stored as its value before its contents are read and references back to it resolve.
    /// </summary>
    private LongHandle loadingEntry;

    /// <summary>
    /// Reads the next object at the current position. At "xref" the table's entries are added to
    /// cache (entries already there, from newer sections, stay) and the trailer dictionary after it
    /// is returned; at "trailer" the dictionary after it; at "N G obj" the object, with a
    /// cross-reference stream's entries added to cache; otherwise the value found there. Throws
    /// InvalidPdfException when no value is found.
    /// </summary>
    internal NodeValue ReadObject(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        // The sections this one names (XRefStm, then Prev, and theirs) are read first with
        // references left unread, so that the references of the section read for the caller find
        // every object of the file.
        long start = objectReader.GetPosition();
        deferReferences = true;
        try
        {
            ReadOlderSections(ReadSection(cache, reader) as PropertyBag, cache, reader, new HashSet<long> { start });
        }
        finally
        {
            deferReferences = false;
        }
        objectReader.SetPosition(start);
        NodeValue value = ReadSection(cache, reader);
        if (value == null)
            throw new InvalidPdfException("No PDF object at offset " + start);
        return value;
    }

    /// <summary>
    /// True while sections are read ahead: a reference then reads as a wrapper over null.
    /// </summary>
    private bool deferReferences;

    private void ReadOlderSections(PropertyBag section, Dictionary<long, LongHandle> cache, PdfDocumentReader reader, HashSet<long> visited)
    {
        if (section == null)
            return;
        foreach (string key in new[] { "XRefStm", "Prev" })
        {
            NumericValue offset = section.Get(key) as NumericValue;
            if (offset != null && offset.ToInt32() >= 0 && offset.ToInt32() < objectReader.GetStream().Length && visited.Add(offset.ToInt32()))
            {
                objectReader.SetPosition(offset.ToInt32());
                ReadOlderSections(ReadSection(cache, reader) as PropertyBag, cache, reader, visited);
            }
        }
    }

    /// <summary>
    /// Reads one section or object at the current position, as ReadObject describes.
    /// </summary>
    private NodeValue ReadSection(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        long start = objectReader.GetPosition();
        if (!tokenizer.Next())
            return null;

        if (tokenizer.IsKeyword("xref"))
        {
            ReadXrefTable(cache, reader);
            return tokenizer.IsKeyword("trailer") ? ReadValue(cache, reader, tokenizer.Next()) : null;
        }

        if (tokenizer.IsKeyword("trailer"))
            return ReadValue(cache, reader, tokenizer.Next());

        if (tokenizer.Kind == ContentTokenizer.TokenKind.Number && tokenizer.Next() && tokenizer.Kind == ContentTokenizer.TokenKind.Number
            && tokenizer.Next() && tokenizer.IsKeyword("obj"))
        {
            NodeValue value = ReadIndirect(cache, reader);
            PdfStreamObject stream = value as PdfStreamObject;
            NormalizedString type = stream == null ? null : PdfReader.Resolve(stream.Get("Type")) as NormalizedString;
            if (type != null && type.GetText() == "XRef")
                ReadXrefStream(stream, cache, reader);
            return value;
        }

        // Not an object header: the value starts at the first token.
        objectReader.SetPosition(start);
        return ReadValue(cache, reader, tokenizer.Next());
    }

    /// <summary>
    /// Rebuilds the object offsets by scanning the whole file for "N G obj" headers; a later header
    /// for the same number replaces an earlier one, and objects packed in object streams keep their
    /// entries. The last "trailer" (or, without one, the last cross-reference stream object) becomes
    /// the reader's recoveredOffset.
    /// </summary>
    internal void RebuildObjectOffsets(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        Stream input = objectReader.GetStream();
        long saved = input.Position;
        byte[] data = new byte[input.Length];
        input.Position = 0L;
        int count = 0;
        int n;
        while (count < data.Length && (n = input.Read(data, count, data.Length - count)) > 0)
            count += n;
        input.Position = saved;
        string text = Encoding.GetEncoding(28591).GetString(data, 0, count);
        long lastXrefObject = -1L;
        Regex xrefType = new Regex(@"/Type\s*/XRef\b");
        foreach (Match match in Regex.Matches(text, @"(?<![0-9])([0-9]+)[ \t\r\n\f\0]+[0-9]+[ \t\r\n\f\0]+obj\b"))
        {
            long number;
            if (!long.TryParse(match.Groups[1].Value, out number))
                continue;
            LongHandle entry;
            if (!cache.TryGetValue(number, out entry) || entry == null || entry.GetKind() != EntryKind.Packed)
                cache[number] = new LongHandle(EntryKind.Normal, match.Index, null, reader);
            int end = text.IndexOf("endobj", match.Index, StringComparison.Ordinal);
            if (xrefType.Match(text, match.Index, (end < 0 ? text.Length : end) - match.Index).Success)
                lastXrefObject = match.Index;
        }
        int trailerPosition = text.LastIndexOf("trailer", StringComparison.Ordinal);
        if (trailerPosition >= 0)
            reader.recoveredOffset = trailerPosition;
        else if (lastXrefObject >= 0)
            reader.recoveredOffset = lastXrefObject;
    }

    /// <summary>
    /// Reads the subsections of a cross-reference table after "xref", up to "trailer".
    /// </summary>
    private void ReadXrefTable(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        while (tokenizer.Next() && tokenizer.Kind == ContentTokenizer.TokenKind.Number)
        {
            long first = long.Parse(tokenizer.Text, System.Globalization.CultureInfo.InvariantCulture);
            if (!tokenizer.Next() || tokenizer.Kind != ContentTokenizer.TokenKind.Number)
                return;
            long count = long.Parse(tokenizer.Text, System.Globalization.CultureInfo.InvariantCulture);
            for (long i = 0; i < count; i++)
            {
                if (!tokenizer.Next())
                    return;
                long offset = long.Parse(tokenizer.Text, System.Globalization.CultureInfo.InvariantCulture);
                tokenizer.Next();
                tokenizer.Next();
                if (!cache.ContainsKey(first + i))
                    cache[first + i] = new LongHandle(tokenizer.IsKeyword("n") ? EntryKind.Normal : EntryKind.Free, offset, null, reader);
            }
        }
    }

    /// <summary>
    /// Adds the entries of a cross-reference stream (type 0 free, 1 at an offset, 2 packed in an
    /// object stream with its index) that are not in cache yet.
    /// </summary>
    private void ReadXrefStream(PdfStreamObject stream, Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        ValueList widths = PdfReader.Resolve(stream.Get("W")) as ValueList;
        if (widths == null || widths.Count() < 3)
            return;
        int[] w = new int[3];
        for (int i = 0; i < 3; i++)
            w[i] = (PdfReader.Resolve(widths[i]) as NumericValue).ToInt32();
        ValueList index = PdfReader.Resolve(stream.Get("Index")) as ValueList;
        List<long> ranges = new List<long>();
        if (index == null)
        {
            ranges.Add(0);
            ranges.Add((PdfReader.Resolve(stream.Get("Size")) as NumericValue).ToInt32());
        }
        else
        {
            for (int i = 0; i < index.Count(); i++)
                ranges.Add((PdfReader.Resolve(index[i]) as NumericValue).ToInt32());
        }
        byte[] data = Decode(stream, stream.GetRawBytes());
        int row = w[0] + w[1] + w[2];
        int position = 0;
        for (int r = 0; r + 1 < ranges.Count; r += 2)
        {
            for (long number = ranges[r]; number < ranges[r] + ranges[r + 1] && position + row <= data.Length; number++)
            {
                long type = w[0] == 0 ? 1 : Field(data, position, w[0]);
                long second = Field(data, position + w[0], w[1]);
                long third = Field(data, position + w[0] + w[1], w[2]);
                position += row;
                if (cache.ContainsKey(number))
                    continue;
                if (type == 1)
                    cache[number] = new LongHandle(EntryKind.Normal, second, null, reader);
                else if (type == 2)
                    cache[number] = new LongHandle(EntryKind.Packed, second, (int)third, reader);
                else
                    cache[number] = new LongHandle(EntryKind.Free, second, null, reader);
            }
        }
    }

    private static long Field(byte[] data, int position, int width)
    {
        long value = 0;
        for (int i = 0; i < width; i++)
            value = (value << 8) | data[position + i];
        return value;
    }

    /// <summary>
    /// For a lexer over the decoded bytes of an object stream, the file's lexer, which resolves
    /// the references.
    /// </summary>
    private PdfLexer owner;

    /// <summary>
    /// Decodes FlateDecode data (with the PNG predictors of DecodeParms); data with no filter is
    /// returned as it is.
    /// </summary>
    private static byte[] Decode(PropertyBag dictionary, byte[] data)
    {
        NodeValue filter = PdfReader.Resolve(dictionary.Get("Filter"));
        ValueList filters = filter as ValueList;
        if (filters != null && filters.Count() > 0)
            filter = PdfReader.Resolve(filters[0]);
        if (!(filter is NormalizedString) || ((NormalizedString)filter).GetText() != "FlateDecode" || data.Length < 2)
            return data;
        MemoryStream output = new MemoryStream();
        using (DeflateStream inflater = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
        {
            try
            {
                inflater.CopyTo(output);
            }
            catch (InvalidDataException)
            {
                // A damaged end keeps the bytes inflated so far.
            }
        }
        byte[] result = output.ToArray();
        PropertyBag parameters = PdfReader.Resolve(dictionary.Get("DecodeParms")) as PropertyBag;
        NumericValue predictor = parameters == null ? null : PdfReader.Resolve(parameters.Get("Predictor")) as NumericValue;
        if (predictor == null || predictor.ToInt32() < 10)
            return result;
        NumericValue columnsValue = PdfReader.Resolve(parameters.Get("Columns")) as NumericValue;
        int columns = columnsValue == null ? 1 : columnsValue.ToInt32();
        MemoryStream rows = new MemoryStream();
        byte[] previous = new byte[columns];
        for (int p = 0; p + columns < result.Length; p += columns + 1)
        {
            int kind = result[p];
            byte[] current = new byte[columns];
            for (int i = 0; i < columns; i++)
            {
                int left = i > 0 ? current[i - 1] : 0;
                int up = previous[i];
                int upLeft = i > 0 ? previous[i - 1] : 0;
                int raw = result[p + 1 + i];
                if (kind == 1)
                    raw += left;
                else if (kind == 2)
                    raw += up;
                else if (kind == 3)
                    raw += (left + up) / 2;
                else if (kind == 4)
                {
                    int estimate = left + up - upLeft;
                    int a = Math.Abs(estimate - left), b = Math.Abs(estimate - up), c = Math.Abs(estimate - upLeft);
                    raw += a <= b && a <= c ? left : b <= c ? up : upLeft;
                }
                current[i] = (byte)raw;
            }
            rows.Write(current, 0, columns);
            previous = current;
        }
        return rows.ToArray();
    }

    /// <summary>
    /// Reads the value after an "N G obj" header; a dictionary followed by "stream" becomes a
    /// PdfStreamObject over the raw bytes (Length, or up to "endstream" when Length is unusable).
    /// </summary>
    private NodeValue ReadIndirect(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        NodeValue value = ReadValue(cache, reader, tokenizer.Next());
        loadingEntry = null;
        PropertyBag dictionary = value as PropertyBag;
        long afterValue = objectReader.GetPosition();
        if (dictionary == null || !tokenizer.Next() || !tokenizer.IsKeyword("stream"))
        {
            objectReader.SetPosition(afterValue);
            return value;
        }
        int b = objectReader.ReadByte();
        if (b == 13 && objectReader.PeekByte() == 10)
            objectReader.ReadByte();
        else if (b != 10 && b != 13)
            objectReader.SetPosition(objectReader.GetPosition() - 1);
        long start = objectReader.GetPosition();
        NumericValue lengthValue = PdfReader.Resolve(dictionary.Get("Length")) as NumericValue;
        long length = lengthValue == null ? -1L : lengthValue.ToInt32();
        bool usable = length >= 0 && start + length <= objectReader.GetStream().Length;
        if (usable)
        {
            objectReader.SetPosition(start + length);
            string next = objectReader.ReadToken();
            usable = next.StartsWith("endstream", StringComparison.Ordinal);
        }
        if (!usable)
        {
            objectReader.SetPosition(start);
            long end = objectReader.FindForward("endstream");
            length = (end < 0 ? objectReader.GetStream().Length : end) - start;
        }
        byte[] data = new byte[length];
        objectReader.SetPosition(start);
        int count = 0;
        int n;
        while (count < data.Length && (n = objectReader.GetStream().Read(data, count, data.Length - count)) > 0)
            count += n;
        objectReader.SetPosition(start + length);
        objectReader.ReadToken();
        return new PdfStreamObject(dictionary, data);
    }

    /// <summary>
    /// Builds the value that starts with the current token: a number followed by "G R" is an
    /// indirect reference, given as an ItemWrapper over the object it names (read on first use).
    /// </summary>
    private NodeValue ReadValue(Dictionary<long, LongHandle> cache, PdfDocumentReader reader, bool hasToken)
    {
        if (!hasToken)
            return null;

        switch (tokenizer.Kind)
        {
            case ContentTokenizer.TokenKind.Name:
                return new NormalizedString(tokenizer.Text);
            case ContentTokenizer.TokenKind.String:
            case ContentTokenizer.TokenKind.HexString:
                return new EncodedText(tokenizer.Bytes);
            case ContentTokenizer.TokenKind.DictionaryStart:
            {
                PropertyBag dictionary = new PropertyBag();
                Register(dictionary);
                while (tokenizer.Next() && tokenizer.Kind == ContentTokenizer.TokenKind.Name)
                {
                    string key = tokenizer.Text;
                    NodeValue entry = ReadValue(cache, reader, tokenizer.Next());
                    if (entry != null)
                        dictionary.Set(key, entry);
                    else if (tokenizer.Kind == ContentTokenizer.TokenKind.DictionaryEnd)
                        break;
                }
                return dictionary;
            }
            case ContentTokenizer.TokenKind.ArrayStart:
            {
                ValueList array = new ValueList();
                Register(array);
                while (tokenizer.Next() && tokenizer.Kind != ContentTokenizer.TokenKind.ArrayEnd)
                {
                    NodeValue item = ReadValue(cache, reader, true);
                    if (item != null)
                        array.Add(item);
                }
                return array;
            }
            case ContentTokenizer.TokenKind.Number:
                return ReadNumberOrReference(cache, reader);
            case ContentTokenizer.TokenKind.Keyword:
                if (tokenizer.Text == "true" || tokenizer.Text == "false")
                    return new BlobValue(tokenizer.Text == "true");
                if (tokenizer.Text == "null")
                    return new EmptyValue();
                return null;
        }
        return null;
    }

    private void Register(NodeValue container)
    {
        if (loadingEntry != null)
        {
            loadingEntry.Key = container;
            loadingEntry = null;
        }
    }

    private NodeValue ReadNumberOrReference(Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        string text = tokenizer.Text;
        long after = objectReader.GetPosition();
        long number;
        if (long.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            if (tokenizer.Next() && tokenizer.Kind == ContentTokenizer.TokenKind.Number && tokenizer.Next() && tokenizer.IsKeyword("R"))
                return new ItemWrapper((deferReferences ? null : Load(number, cache, reader)) ?? new EmptyValue());
            objectReader.SetPosition(after);
            tokenizer.Kind = ContentTokenizer.TokenKind.Number;
            tokenizer.Text = text;
            if (number <= int.MaxValue)
                return new NumericValue((int)number);
            return new NumericValue(number);
        }
        long whole;
        if (long.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out whole))
            return whole >= int.MinValue && whole <= int.MaxValue ? new NumericValue((int)whole) : new NumericValue(whole);
        return new NumericValue(double.Parse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The value of the indirect object with the number, read from its offset (or from its object
    /// stream) the first time and kept in its entry's Key; null for a free or unknown number.
    /// </summary>
    private NodeValue Load(long number, Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        if (owner != null)
            return owner.Load(number, cache, reader);
        LongHandle entry;
        if (!cache.TryGetValue(number, out entry) || entry == null || entry.GetKind() == EntryKind.Free)
            return null;
        if (entry.Key != null)
            return entry.Key;
        long saved = objectReader.GetPosition();
        LongHandle outerLoading = loadingEntry;
        try
        {
            if (entry.GetKind() == EntryKind.Normal)
            {
                objectReader.SetPosition(entry.GetOffset());
                if (tokenizer.Next() && tokenizer.Next() && tokenizer.Next() && tokenizer.IsKeyword("obj"))
                {
                    loadingEntry = entry;
                    entry.Key = ReadIndirect(cache, reader);
                }
            }
            else
            {
                PdfStreamObject container = PdfReader.Resolve(Load(entry.GetOffset(), cache, reader)) as PdfStreamObject;
                if (container != null)
                {
                    PdfLexer packed = new PdfLexer(Decode(container, container.GetRawBytes()));
                    packed.owner = this;
                    entry.Key = packed.ReadPacked(number, container, entry, cache, reader);
                }
            }
        }
        finally
        {
            loadingEntry = outerLoading;
            objectReader.SetPosition(saved);
        }
        return entry.Key;
    }

    /// <summary>
    /// Reads the object with the number from a decoded object stream: the header's pairs of object
    /// number and offset (the pair at the entry's index is preferred), then the value at First plus
    /// the offset.
    /// </summary>
    private NodeValue ReadPacked(long number, PdfStreamObject container, LongHandle entry, Dictionary<long, LongHandle> cache, PdfDocumentReader reader)
    {
        NumericValue count = PdfReader.Resolve(container.Get("N")) as NumericValue;
        NumericValue first = PdfReader.Resolve(container.Get("First")) as NumericValue;
        if (count == null || first == null)
            return null;
        int index = entry.GetToken() is int ? (int)entry.GetToken() : -1;
        long offset = -1L;
        for (int i = 0; i < count.ToInt32() && tokenizer.Next(); i++)
        {
            long objectNumber;
            long.TryParse(tokenizer.Text, out objectNumber);
            tokenizer.Next();
            long objectOffset;
            if (long.TryParse(tokenizer.Text, out objectOffset) && objectNumber == number && (offset < 0 || i == index))
                offset = objectOffset;
        }
        if (offset < 0)
            return null;
        objectReader.SetPosition(first.ToInt32() + offset);
        loadingEntry = entry;
        NodeValue value = ReadValue(cache, reader, tokenizer.Next());
        loadingEntry = null;
        return value;
    }
}
