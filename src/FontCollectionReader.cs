internal static partial class FontCollectionReader
{
    private static System.Collections.Generic.Dictionary<string, FontFileEntry> fontIndex;
    private static readonly object syncRoot = new object();
    private static readonly System.Collections.Generic.Dictionary<string, FontRecord> recordCache = new System.Collections.Generic.Dictionary<string, FontRecord>(System.StringComparer.Ordinal);

    public static string ResolveNameWithFingerprint(string fontName, int glyphIndex, byte[] glyphData)
    {
        // Null input, a negative index or empty data give null without touching the font cache.
        if (string.IsNullOrEmpty(fontName) || glyphIndex < 0 || glyphData == null || glyphData.Length == 0)
            return null;
        try
        {
            FontRecord record = GetFontRecord(fontName);
            if (record == null)
                return null;
            // Null when the font has no per-glyph offsets or the glyph's byte span is empty, so
            // such glyphs never match here.
            byte[] storedData = GetTableBytes(record, glyphIndex);
            if (storedData == null)
                return null;
            // Trailing zero bytes are dropped from both arrays so zero padding after a glyph
            // doesn't count; a glyph made only of zeros trims to 0 and is rejected.
            int storedLength = GetTrimmedLength(storedData);
            int givenLength = GetTrimmedLength(glyphData);
            if (storedLength == 0 || storedLength != givenLength)
                return null;
            // Only the first storedLength bytes are compared; the equal trimmed lengths mean any
            // further bytes in glyphData are zeros.
            for (int i = 0; i < storedLength; i++)
            {
                if (storedData[i] != glyphData[i])
                    return null;
            }
            // A name decoded from the parsed glyph-name array wins; if it is missing or isn't a
            // uni/u name, the table loaded by ReadGlyphName is asked instead.
            string name = record.GlyphNames != null && glyphIndex < record.GlyphNames.Length ? DecodeUnicodeGlyphName(record.GlyphNames[glyphIndex]) : null;
            return name ?? ReadGlyphName(record, glyphIndex);
        }
        catch (System.Exception)
        {
            // Font data that throws while being read gives null instead of reaching the caller.
            return null;
        }
    }

    /// <summary>
    /// Looks the glyph up in a second name source that is built at most once per font from the two
    /// tables found below.
    /// </summary>
    private static string ReadGlyphName(FontRecord record, int glyphIndex)
    {
        GlyphTextMap table;
        lock (syncRoot)
        {
            // The flag is set before the lookup so a font lacking either table, or whose table
            // fails to build, isn't tried again on later calls.
            if (!record.GlyphNameTableLoaded)
            {
                record.GlyphNameTableLoaded = true;
                if (FindTable(record.Data, record.FontOffset, StringLookup.sfz(-1029322800), out int firstOffset, out int firstLength)
                    && FindTable(record.Data, record.FontOffset, StringLookup.sfz(-1029322787), out int secondOffset, out int secondLength))
                    record.GlyphNameTable = GlyphTextMap.tao(record.Data, firstOffset, firstLength, secondOffset, secondLength);
            }
            // The table reference is copied under the lock and queried after the lock is released.
            table = record.GlyphNameTable;
        }
        return table?.tao(glyphIndex);
    }

    /// <summary>
    /// Maps a glyph name of the uniXXXX or uXXXX[XX] form to text. Anything from the first dot on
    /// is dropped, underscores join components, and every component must decode or the whole result
    /// is null. Example: "uni0041_u1F600.alt" gives "A" followed by U+1F600; "A_uni0042" and
    /// ".notdef" give null.
    /// </summary>
    internal static string DecodeUnicodeGlyphName(string glyphName)
    {
        if (string.IsNullOrEmpty(glyphName))
            return null;
        int dotIndex = glyphName.IndexOf('.');
        // A dot at index 0 keeps the whole name, so such a name fails the prefix tests below.
        string baseName = dotIndex > 0 ? glyphName.Substring(0, dotIndex) : glyphName;
        if (baseName.Length == 0)
            return null;
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        foreach (string part in baseName.Split('_'))
        {
            string hex = null;
            bool isUniForm = false;
            // A uni part needs at least four characters after the prefix; a shorter one such as
            // "uni004" falls to the u branch, where "ni004" fails to parse.
            if (part.Length >= 7 && part[0] == 'u' && part[1] == 'n' && part[2] == 'i')
            {
                hex = part.Substring(3);
                isUniForm = true;
            }
            else if (part.Length >= 5 && part[0] == 'u')
            {
                hex = part.Substring(1);
            }
            if (hex == null)
                return null;
            // Digits in multiples of four are read as a run of four-digit code points, so
            // "uni00410042" gives "AB"; otherwise the digits form one value of at most six digits,
            // as for u parts.
            if (isUniForm && hex.Length % 4 == 0)
            {
                for (int i = 0; i < hex.Length; i += 4)
                {
                    if (!AppendHexCodePoint(result, hex.Substring(i, 4)))
                        return null;
                }
            }
            else if (hex.Length > 6 || !AppendHexCodePoint(result, hex))
                return null;
        }
        return result.Length == 0 ? null : result.ToString();
    }

    /// <summary>
    /// Rejects zero, values above 1114111 and the surrogate range 55296 to 57343, which
    /// char.ConvertFromUtf32 can't encode. Digits that overflow int, such as "FFFFFFFF", parse as
    /// negative and are rejected too.
    /// </summary>
    private static bool AppendHexCodePoint(System.Text.StringBuilder builder, string hex)
    {
        if (!int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int codePoint))
            return false;
        if (codePoint <= 0)
            return false;
        if (codePoint > 1114111)
            return false;
        if (codePoint >= 55296 && codePoint <= 57343)
            return false;
        builder.Append(char.ConvertFromUtf32(codePoint));
        return true;
    }

    /// <summary>
    /// Returns the decoded glyph name when the given advance width and bounds, in units of
    /// targetUnitsPerEm, match the font's metrics within a tolerance. Unlike
    /// ResolveNameWithFingerprint there is no fallback to ReadGlyphName.
    /// </summary>
    public static string ResolveTransformedName(string fontName, int glyphIndex, double advanceWidth, double[] bounds, double targetUnitsPerEm)
    {
        if (string.IsNullOrEmpty(fontName) || glyphIndex < 0 || bounds == null || bounds.Length != 4)
            return null;
        try
        {
            FontRecord record = GetFontRecord(fontName);
            if (record == null || record.GlyphNames == null || glyphIndex >= record.GlyphNames.Length)
                return null;
            // Scale converts given values into font units. Example: UnitsPerEm 2000 and
            // targetUnitsPerEm 1000 give scale 2 and tolerance 5, so a given advance of 500
            // matches stored advances from 995 to 1005. A non-positive target or unknown
            // UnitsPerEm leaves scale 1 and tolerance 3.
            double scale = targetUnitsPerEm > 0d && record.UnitsPerEm > 0 ? record.UnitsPerEm / targetUnitsPerEm : 1d;
            double tolerance = 2d * scale + 1d;
            // A negative result means the font has no horizontal metrics, which counts as a
            // mismatch.
            double storedAdvance = GetGlyphLocation(record, glyphIndex);
            if (storedAdvance < 0d || System.Math.Abs(storedAdvance - advanceWidth * scale) > tolerance)
                return null;
            double[] storedBounds = ReadGlyphCoordinates(record, glyphIndex);
            // Without stored coordinates (no outline offsets, or an empty or short glyph) the
            // advance check alone decides.
            if (storedBounds == null)
                return DecodeUnicodeGlyphName(record.GlyphNames[glyphIndex]);
            // Given y values are negated and swapped: with scale 2, bounds {10, -700, 490, 20}
            // become {20, -40, 980, 1400}, each of which must lie within tolerance of the stored
            // xMin, yMin, xMax, yMax.
            double[] expectedBounds = new double[] { bounds[0] * scale, -bounds[3] * scale, bounds[2] * scale, -bounds[1] * scale };
            for (int i = 0; i < 4; i++)
            {
                if (System.Math.Abs(storedBounds[i] - expectedBounds[i]) > tolerance)
                    return null;
            }
            return DecodeUnicodeGlyphName(record.GlyphNames[glyphIndex]);
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Finds and parses a font by PostScript name and caches the result, misses included. All of
    /// it, file reads too, runs under syncRoot, so concurrent callers wait on one another.
    /// </summary>
    private static FontRecord GetFontRecord(string fontName)
    {
        object lockObject = syncRoot;
        lock (lockObject)
        {
            if (recordCache.TryGetValue(fontName, out FontRecord cached))
                return cached;
            FontFileEntry entry = null;
            // Before the full index exists, a narrower search over similarly named files is tried
            // first; once the index is built, lookups use it alone.
            if (fontIndex == null)
                entry = FindFontFileEntry(fontName);
            if (entry == null)
            {
                if (fontIndex == null)
                    fontIndex = BuildFontIndex();
                fontIndex.TryGetValue(fontName, out entry);
            }
            // A font that fails to parse is cached as null too; an exception from ParseFontFile
            // skips the cache and reaches the resolver's catch.
            FontRecord record = entry != null ? ParseFontFile(entry) : null;
            recordCache[fontName] = record;
            return record;
        }
    }

    /// <summary>
    /// The family part before the first dash is normalized, so "Foo-Bold" becomes "foo", and only
    /// font files whose normalized name is a prefix of it, or starts with it, are opened. Returns
    /// the entry whose name table holds exactly fontName, or null.
    /// </summary>
    private static FontFileEntry FindFontFileEntry(string fontName)
    {
        string family = fontName;
        int dashIndex = family.IndexOf('-');
        if (dashIndex > 0)
            family = family.Substring(0, dashIndex);
        family = NormalizeFontName(family);
        // Families under three characters are too short to filter on, so the caller falls back to
        // the full index.
        if (family.Length < 3)
            return null;
        foreach (string directory in GetFontDirectories())
        {
            string[] files;
            try
            {
                if (!System.IO.Directory.Exists(directory))
                    continue;
                // The search pattern and the three accepted extensions are the same ones
                // BuildFontIndex uses.
                files = System.IO.Directory.GetFiles(directory, StringLookup.sfz(-1029362887), System.IO.SearchOption.AllDirectories);
            }
            catch
            {
                // A directory that can't be listed is skipped rather than ending the search.
                continue;
            }
            foreach (string file in files)
            {
                string extension = System.IO.Path.GetExtension(file);
                if (!string.Equals(extension, StringLookup.sfz(-1029362911), System.StringComparison.OrdinalIgnoreCase) && !string.Equals(extension, StringLookup.sfz(-1029362857), System.StringComparison.OrdinalIgnoreCase) && !string.Equals(extension, StringLookup.sfz(-1029362902), System.StringComparison.OrdinalIgnoreCase))
                    continue;
                string fileName = NormalizeFontName(System.IO.Path.GetFileNameWithoutExtension(file));
                if (fileName.Length < 3)
                    continue;
                if (!family.StartsWith(fileName, System.StringComparison.Ordinal) && !fileName.StartsWith(family, System.StringComparison.Ordinal))
                    continue;
                // Each candidate file gets its own dictionary, so names read from it don't enter
                // fontIndex.
                var entries = new System.Collections.Generic.Dictionary<string, FontFileEntry>(System.StringComparer.Ordinal);
                try
                {
                    IndexFontFile(file, entries);
                }
                catch
                {
                    continue;
                }
                if (entries.TryGetValue(fontName, out FontFileEntry found))
                    return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps only letters and digits, lowercased with invariant rules: "My Font-2 Bold" becomes
    /// "myfont2bold".
    /// </summary>
    private static string NormalizeFontName(string name)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder(name.Length);
        string text = name;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            if (char.IsLetterOrDigit(ch))
                result.Append(char.ToLowerInvariant(ch));
        }
        return result.ToString();
    }

    /// <summary>
    /// Yields the font folder paths to search; callers skip paths that don't exist.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<string> GetFontDirectories()
    {
        return EnumerateFontFolders();
    }

    /// <summary>
    /// Indexes every font file found in the font folders; files that can't be read or parsed are
    /// ignored, and when two files share a PostScript name the first one seen is kept.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, FontFileEntry> BuildFontIndex()
    {
        System.Collections.Generic.Dictionary<string, FontFileEntry> index = new System.Collections.Generic.Dictionary<string, FontFileEntry>(System.StringComparer.Ordinal);
        foreach (string directory in GetFontDirectories())
        {
            string[] files;
            try
            {
                if (!System.IO.Directory.Exists(directory))
                    continue;
                files = System.IO.Directory.GetFiles(directory, StringLookup.sfz(-1029362887), System.IO.SearchOption.AllDirectories);
            }
            catch
            {
                continue;
            }
            foreach (string file in files)
            {
                string extension = System.IO.Path.GetExtension(file);
                if (!string.Equals(extension, StringLookup.sfz(-1029362911), System.StringComparison.OrdinalIgnoreCase) && !string.Equals(extension, StringLookup.sfz(-1029362857), System.StringComparison.OrdinalIgnoreCase) && !string.Equals(extension, StringLookup.sfz(-1029362902), System.StringComparison.OrdinalIgnoreCase))
                    continue;
                try
                {
                    IndexFontFile(file, index);
                }
                catch
                {
                }
            }
        }
        return index;
    }

    /// <summary>
    /// Adds one entry per font offset in the file, keyed by its PostScript name; fonts without a
    /// readable name are skipped and names already present keep their entry.
    /// </summary>
    private static void IndexFontFile(string path, System.Collections.Generic.Dictionary<string, FontFileEntry> index)
    {
        byte[] data = System.IO.File.ReadAllBytes(path);
        // Each offset yielded is passed to FindTable as the start of a font's table directory
        // within data.
        foreach (uint offset in EnumerateTableOffsets(data))
        {
            string name = ReadNameTableString(data, offset);
            if (string.IsNullOrEmpty(name))
                continue;
            if (!index.ContainsKey(name))
                index[name] = new FontFileEntry { FilePath = path, Offset = offset };
        }
    }

    private static System.Collections.Generic.IEnumerable<uint> EnumerateTableOffsets(byte[] data)
    {
        return EnumerateFontOffsets(data);
    }

    /// <summary>
    /// Scans the table directory at fontOffset: the table count sits at +4 and 16-byte records
    /// start at +12, each with a four-byte tag, the table offset at +8 and its length at +12.
    /// Offsets are absolute within data. False when the tag is absent, a record runs past the data,
    /// or the table doesn't fit.
    /// </summary>
    private static bool FindTable(byte[] data, uint fontOffset, string tag, out int tableOffset, out int tableLength)
    {
        tableOffset = 0;
        tableLength = 0;
        if (fontOffset + 12u > data.Length)
            return false;
        int tableCount = ReadUInt16(data, (int)fontOffset + 4);
        for (int i = 0; i < tableCount; i++)
        {
            int record = (int)fontOffset + 12 + i * 16;
            if (record + 16 > data.Length)
                return false;
            // Tag characters are compared with raw bytes, so the tag must be four single-byte
            // characters.
            if (data[record] != tag[0] || data[record + 1] != tag[1] || data[record + 2] != tag[2] || data[record + 3] != tag[3])
                continue;
            tableOffset = (int)ReadUInt32(data, record + 8);
            tableLength = (int)ReadUInt32(data, record + 12);
            // Values of 2^31 or more turn negative in the int cast and fail the sign checks.
            return tableOffset >= 0 && tableLength >= 0 && tableOffset + tableLength <= data.Length;
        }
        return false;
    }

    /// <summary>
    /// Reads the PostScript name (name ID 6) from the font's name table, where the record count is
    /// at +2, the string storage offset at +4, and 12-byte records start at +6.
    /// </summary>
    private static string ReadNameTableString(byte[] data, uint fontOffset)
    {
        if (!FindTable(data, fontOffset, StringLookup.sfz(-1029326436), out int tableOffset, out int tableLength) || tableLength < 6)
            return null;
        int recordCount = ReadUInt16(data, tableOffset + 2);
        int storageOffset = tableOffset + ReadUInt16(data, tableOffset + 4);
        for (int i = 0; i < recordCount; i++)
        {
            int record = tableOffset + 6 + i * 12;
            if (record + 12 > data.Length)
                break;
            // The first ID 6 record whose bytes fit is returned, whatever its platform.
            if (ReadUInt16(data, record + 6) != 6)
                continue;
            int platformId = ReadUInt16(data, record);
            int length = ReadUInt16(data, record + 8);
            int start = storageOffset + ReadUInt16(data, record + 10);
            if (start < 0 || start + length > data.Length)
                continue;
            // Platform 1 strings are read as single-byte ASCII; all others are decoded as UTF-16
            // big-endian, dropping an odd trailing byte.
            if (platformId == 1)
                return System.Text.Encoding.ASCII.GetString(data, start, length);
            System.Text.StringBuilder result = new System.Text.StringBuilder(length / 2);
            for (int j = 0; j + 1 < length; j += 2)
                result.Append((char)(data[start + j] << 8 | data[start + j + 1]));
            return result.ToString();
        }
        return null;
    }

    /// <summary>
    /// Reads the whole file and builds the record both resolvers use. The tables found as
    /// headOffset and maxpOffset are required; the others are optional and leave their fields null
    /// or zero.
    /// </summary>
    private static FontRecord ParseFontFile(FontFileEntry entry)
    {
        byte[] data = System.IO.File.ReadAllBytes(entry.FilePath);
        if (!FindTable(data, entry.Offset, StringLookup.sfz(-1029322810), out int headOffset, out _) || !FindTable(data, entry.Offset, StringLookup.sfz(-1029322765), out int maxpOffset, out _))
            return null;
        if (!FindTable(data, entry.Offset, StringLookup.sfz(-1029322756), out int postOffset, out int postLength))
        {
            postOffset = 0;
            postLength = 0;
        }
        // Glyph count from +4 of the maxp table; sizes the offset and name arrays.
        int glyphCount = ReadUInt16(data, maxpOffset + 4);
        uint[] offsets = null;
        int tableBase = 0;
        if (FindTable(data, entry.Offset, StringLookup.sfz(-1029322775), out int locaOffset, out _) && FindTable(data, entry.Offset, StringLookup.sfz(-1029322990), out int glyfOffset, out _))
        {
            tableBase = glyfOffset;
            // The value at +50 of the head table selects the offset format: 0 means 16-bit entries
            // holding half the byte offset, so a stored 16 becomes 32; anything else means 32-bit
            // byte offsets.
            bool shortFormat = ReadUInt16(data, headOffset + 50) == 0;
            // glyphCount + 1 entries, so glyph i spans offsets[i] to offsets[i + 1].
            offsets = new uint[glyphCount + 1];
            if (shortFormat)
            {
                // A truncated offset table rejects the whole font, which GetFontRecord then caches
                // as null.
                if (locaOffset + (glyphCount + 1) * 2 > data.Length)
                    return null;
                for (int i = 0; i <= glyphCount; i++)
                    offsets[i] = (uint)(ReadUInt16(data, locaOffset + i * 2) * 2);
            }
            else
            {
                if (locaOffset + (glyphCount + 1) * 4 > data.Length)
                    return null;
                for (int i = 0; i <= glyphCount; i++)
                    offsets[i] = ReadUInt32(data, locaOffset + i * 4);
            }
        }
        string[] names = ReadPostGlyphNames(data, postOffset, postLength, glyphCount);
        // CFF names are read only when post names are unavailable: no post table, not version 2.0,
        // or a count mismatch.
        if (names == null && FindTable(data, entry.Offset, StringLookup.sfz(-1029322977), out int cffOffset, out int cffLength))
            names = ReadCffGlyphNames(data, cffOffset, cffLength, glyphCount);
        int metricCount = 0;
        int metricsOffset = 0;
        if (FindTable(data, entry.Offset, StringLookup.sfz(-1029323000), out int hheaOffset, out _) && FindTable(data, entry.Offset, StringLookup.sfz(-1029322955), out int hmtxOffset, out _))
        {
            // Number of full metric records, from +34 of the hhea table; GetGlyphLocation clamps
            // glyph indexes to it.
            metricCount = ReadUInt16(data, hheaOffset + 34);
            metricsOffset = hmtxOffset;
        }
        return new FontRecord
        {
            Data = data,
            TableBase = tableBase,
            TableOffsets = offsets,
            GlyphNames = names,
            UnitsPerEm = ReadUInt16(data, headOffset + 18),
            GlyphLocaOffset = metricsOffset,
            MetricCount = metricCount,
            FontOffset = entry.Offset
        };
    }

    /// <summary>
    /// Reads names from a version 2.0 post table (131072 is 0x00020000): after the count at +32
    /// come one 16-bit name index per glyph, then length-prefixed ASCII strings. Indexes below 258
    /// refer to standard Macintosh names and are left null; index 260 maps to the third custom
    /// string.
    /// </summary>
    private static string[] ReadPostGlyphNames(byte[] data, int tableOffset, int tableLength, int glyphCount)
    {
        if (tableLength < 34 || ReadUInt32(data, tableOffset) != 131072u)
            return null;
        int count = ReadUInt16(data, tableOffset + 32);
        // The count must equal the glyph count so names line up with glyph indexes.
        if (count != glyphCount || tableOffset + 34 + count * 2 > data.Length)
            return null;
        int[] nameIndexes = new int[count];
        for (int i = 0; i < count; i++)
            nameIndexes[i] = ReadUInt16(data, tableOffset + 34 + i * 2);
        var customNames = new System.Collections.Generic.List<string>();
        int position = tableOffset + 34 + count * 2;
        int end = tableOffset + tableLength;
        // Strings are read until the table ends; a string running past the data stops the loop,
        // and indexes beyond those read get null.
        while (position < end && position < data.Length)
        {
            int length = data[position];
            if (position + 1 + length > data.Length)
                break;
            customNames.Add(System.Text.Encoding.ASCII.GetString(data, position + 1, length));
            position += 1 + length;
        }
        string[] names = new string[count];
        for (int i = 0; i < count; i++)
        {
            int nameIndex = nameIndexes[i];
            names[i] = nameIndex >= 258 && nameIndex - 258 < customNames.Count ? customNames[nameIndex - 258] : null;
        }
        return names;
    }

    /// <summary>
    /// Returns the glyph's advance width in font units, or -1 when there are no metrics. Records
    /// are 4 bytes with the advance first; glyphs past MetricCount share the last record's advance,
    /// hence the clamp.
    /// </summary>
    private static double GetGlyphLocation(FontRecord record, int glyphIndex)
    {
        // ParseFontFile leaves the offset at 0 when the metrics tables are missing, so 0 means
        // absent.
        if (record.MetricCount <= 0 || record.GlyphLocaOffset <= 0)
            return -1d;
        int metricIndex = System.Math.Min(glyphIndex, record.MetricCount - 1);
        int position = record.GlyphLocaOffset + metricIndex * 4;
        return position + 2 > record.Data.Length ? -1 : ReadUInt16(record.Data, position);
    }

    /// <summary>
    /// Reads the signed xMin, yMin, xMax, yMax that follow the leading 16-bit value of the glyph's
    /// outline bytes; null when there are no bytes or fewer than 10.
    /// </summary>
    private static double[] ReadGlyphCoordinates(FontRecord record, int glyphIndex)
    {
        byte[] glyph = GetTableBytes(record, glyphIndex);
        if (glyph == null || glyph.Length < 10)
            return null;
        return new[] { ReadInt16(glyph, 2), ReadInt16(glyph, 4), ReadInt16(glyph, 6), (double)ReadInt16(glyph, 8) };
    }

    /// <summary>
    /// Big-endian signed 16-bit read: bytes 0xFF and 0x38 give -200.
    /// </summary>
    private static int ReadInt16(byte[] data, int offset) => (short)((data[offset] << 8) | data[offset + 1]);

    /// <summary>
    /// Parses a CFF INDEX and returns count + 1 absolute positions, item i spanning positions i to
    /// i + 1; endOffset gets the position just past the INDEX. An empty INDEX is two bytes long and
    /// gives an empty array. Null on an offset size outside 1 to 4 or truncated offsets.
    /// </summary>
    private static int[] ReadIndexArray(byte[] data, int offset, out int endOffset)
    {
        endOffset = offset;
        if (offset + 2 > data.Length)
            return null;
        int count = ReadUInt16(data, offset);
        if (count == 0)
        {
            endOffset = offset + 2;
            return new int[0];
        }
        int offSize = data[offset + 2];
        if (offSize < 1 || offSize > 4)
            return null;
        int arrayStart = offset + 3;
        int[] offsets = new int[count + 1];
        for (int i = 0; i <= count; i++)
        {
            int value = 0;
            int position = arrayStart + i * offSize;
            if (position + offSize > data.Length)
                return null;
            for (int j = 0; j < offSize; j++)
                value = (value << 8) | data[position + j];
            offsets[i] = value;
        }
        // Stored offsets count from 1 relative to the byte before the item data, hence the -1.
        // Example: count 1, offSize 1 and offsets 1 and 5 at offset 100 give dataBase 104, so the
        // positions become 105 and 109, and endOffset is 109.
        int dataBase = arrayStart + (count + 1) * offSize - 1;
        for (int i = 0; i <= count; i++)
            offsets[i] += dataBase;
        endOffset = offsets[count];
        return offsets;
    }

    /// <summary>
    /// Skips the header by its size byte, reads the name, top DICT and string INDEXes in that
    /// order, takes the charset offset from the first top DICT, maps each glyph to a string ID
    /// through the charset, then reads custom strings for those IDs.
    /// </summary>
    private static string[] ReadCffGlyphNames(byte[] data, int tableOffset, int tableLength, int glyphCount)
    {
        int position = tableOffset + data[tableOffset + 2];
        int next;
        if (ReadIndexArray(data, position, out next) == null)
            return null;
        int[] topDict = ReadIndexArray(data, next, out next);
        if (topDict == null || topDict.Length < 2)
            return null;
        int[] strings = ReadIndexArray(data, next, out next);
        if (strings == null)
            return null;
        int charsetOffset = 0;
        var operands = new System.Collections.Generic.List<int>();
        position = topDict[0];
        while (position < topDict[1] && position < data.Length)
        {
            int op = data[position];
            // Byte values 0 to 21 are operators; 12 begins a two-byte operator whose second byte
            // is skipped, dropping its operands.
            if (op <= 21)
            {
                int dictOperator = op;
                position++;
                if (op == 12)
                {
                    position++;
                    operands.Clear();
                    continue;
                }
                // Operator 15 takes the charset offset from the last operand before it.
                if (dictOperator == 15)
                {
                    if (operands.Count > 0)
                        charsetOffset = operands[operands.Count - 1];
                }
                operands.Clear();
            }
            else if (op == 28)
            {
                operands.Add((short)((data[position + 1] << 8) | data[position + 2]));
                position += 3;
            }
            else if (op == 29)
            {
                operands.Add((int)ReadUInt32(data, position + 1));
                position += 5;
            }
            else if (op == 30)
            {
                // A real number is skipped byte by byte until a byte with a 0xF nibble ends it,
                // and recorded as 0, since only integer operands are used.
                while (position < data.Length && ((data[position] & 0xF) != 0xF && (data[position] >> 4) != 0xF))
                    position++;
                position++;
                operands.Add(0);
            }
            else if (op >= 32 && op <= 246)
            {
                // One-byte integers: 139 encodes 0, giving -107 to 107.
                operands.Add(op - 139);
                position++;
            }
            else if (op >= 247 && op <= 250)
            {
                // Two-byte positive integers from 108 to 1131: bytes 248 and 16 give 256 + 16 +
                // 108 = 380.
                operands.Add((op - 247) * 256 + data[position + 1] + 108);
                position += 2;
            }
            else if (op >= 251 && op <= 254)
            {
                // Two-byte negative integers mirroring the case above: bytes 252 and 16 give -380.
                operands.Add(-(op - 251) * 256 - data[position + 1] - 108);
                position += 2;
            }
            else
            {
                position++;
            }
        }
        // Offsets 0, 1 and 2 select predefined charsets without custom names, so no names are
        // returned.
        if (charsetOffset <= 2)
            return null;
        int[] sids = new int[glyphCount];
        int charset = tableOffset + charsetOffset;
        if (charset >= data.Length)
            return null;
        int format = data[charset++];
        // Glyph 0 always gets string ID 0; the charset data covers glyphs from 1 on.
        sids[0] = 0;
        int glyph = 1;
        // Format 0 lists one 16-bit string ID per glyph.
        if (format == 0)
        {
            while (glyph < glyphCount && charset + 1 < data.Length)
            {
                sids[glyph++] = ReadUInt16(data, charset);
                charset += 2;
            }
        }
        else if (format != 1 && format != 2)
            return null;
        else
        {
            // Formats 1 and 2 store ranges: a first ID and a count of further IDs, one byte in
            // format 1 and two in format 2. A range with first 400 and count 2 gives the next
            // three glyphs IDs 400, 401 and 402.
            while (glyph < glyphCount && charset + 2 < data.Length)
            {
                int first = ReadUInt16(data, charset);
                charset += 2;
                int left = format == 1 ? data[charset++] : ReadUInt16(data, charset);
                if (format == 2)
                    charset += 2;
                for (int i = 0; i <= left && glyph < glyphCount; i++)
                    sids[glyph++] = first + i;
            }
        }
        string[] names = new string[glyphCount];
        for (int i = 0; i < glyphCount; i++)
        {
            int sid = sids[i];
            // IDs below 391 are standard strings absent from the string INDEX, so those glyphs
            // keep a null name; ID 400 reads string 9.
            if (sid < 391)
                continue;
            int stringIndex = sid - 391;
            if (strings.Length >= 2 && stringIndex + 1 < strings.Length)
            {
                int start = strings[stringIndex];
                int end = strings[stringIndex + 1];
                if (start >= 0 && end <= data.Length && end > start)
                    names[i] = System.Text.Encoding.ASCII.GetString(data, start, end - start);
            }
        }
        return names;
    }

    /// <summary>
    /// Copies glyph i's outline bytes, lying between TableOffsets[i] and TableOffsets[i + 1]
    /// relative to TableBase. Null with no offsets, an index out of range, an empty span, or a span
    /// past the data.
    /// </summary>
    private static byte[] GetTableBytes(FontRecord record, int glyphIndex)
    {
        if (record.TableOffsets == null || glyphIndex < 0 || glyphIndex + 1 >= record.TableOffsets.Length)
            return null;
        long start = record.TableOffsets[glyphIndex];
        long end = record.TableOffsets[glyphIndex + 1];
        if (end <= start || record.TableBase + end > record.Data.Length)
            return null;
        byte[] result = new byte[end - start];
        System.Array.Copy(record.Data, record.TableBase + start, result, 0L, result.Length);
        return result;
    }

    /// <summary>
    /// Length without trailing zero bytes; null or all-zero input gives 0.
    /// </summary>
    private static int GetTrimmedLength(byte[] data)
    {
        if (data == null)
            return 0;
        int length = data.Length;
        while (length > 0 && data[length - 1] == 0)
            length--;
        return length;
    }

    /// <summary>
    /// Big-endian unsigned 16-bit read; an out-of-range offset throws, which the public resolvers
    /// catch and turn into null.
    /// </summary>
    private static int ReadUInt16(byte[] data, int offset) => (data[offset] << 8) | data[offset + 1];

    /// <summary>
    /// Big-endian unsigned 32-bit read.
    /// </summary>
    private static uint ReadUInt32(byte[] data, int offset) => (uint)((data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]);

    /// <summary>
    /// Location of an indexed font: its file and the offset of its table directory within that
    /// file.
    /// </summary>
    private sealed class FontFileEntry
    {
        public string FilePath;
        public uint Offset;
    }

    /// <summary>
    /// What the resolvers need from one parsed font; Data holds the whole file, and every offset
    /// indexes into it.
    /// </summary>
    private sealed class FontRecord
    {
        /// <summary>
        /// Per-glyph names from the post or CFF table, with null where no custom name exists; null
        /// when neither table gave names.
        /// </summary>
        public string[] GlyphNames;
        public byte[] Data;
        /// <summary>
        /// Start of the outline table; TableOffsets are relative to it and are null when the font
        /// has no per-glyph offset table.
        /// </summary>
        public int TableBase;
        public uint[] TableOffsets;
        public int UnitsPerEm;
        /// <summary>
        /// Position of the horizontal metric records read by GetGlyphLocation; 0 when absent.
        /// </summary>
        public int GlyphLocaOffset;
        public int MetricCount;
        public uint FontOffset;
        /// <summary>
        /// Filled lazily by ReadGlyphName under syncRoot; with GlyphNameTableLoaded set, a null
        /// value means no table is available.
        /// </summary>
        public GlyphTextMap GlyphNameTable;
        public bool GlyphNameTableLoaded;
    }
}
