/*
 * Reads a font file from a BinaryReader. Both constructors reject null, wrap the reader in a
 * BinaryTableReader and call ReadTables, so an instance is read as soon as it is built. The results go
 * into fields such as a string-keyed table directory, a width array, several int-keyed maps to vl,
 * and internal flags and metrics. The static constructor sets the shared tables once: a
 * case-insensitive set of reserved names, two name arrays and a small level table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using SkiaSharp;

internal sealed partial class FontFileReader {
    internal static readonly Encoding DefaultEncoding;
    private static readonly string[] standardNames;
    private static readonly string[] extendedNames;
    private static readonly short[] levelTable;
    private BinaryTableReader reader;
    private Dictionary<string, TableHeader> tables;
    private StringTable stringTable;
    private int[] widths;
    private Dictionary<int, vl> characterMap;
    private Dictionary<int, vl> glyphMap;
    private Dictionary<int, vl> unicodeMap;
    private Dictionary<int, vl> codeMap;
    internal bool IsCompact;
    private bool isSymbolic;
    private char firstChar;
    private long dataOffset;
    private int tableCount;
    private bool isEmbedded;
    internal int Version;
    private bool hasKerning;
    private bool isSubset;
    private string familyName;
    private bool isLoaded;
    private Dictionary<int, vl> extraMap;
    internal int Ascent;
    private Dictionary<int, vl> fallbackMap;
    private PrimaryLayout layout;
    private TableLocator locator;
    private bps metrics;
    internal bool IsFixedPitch;
    internal bool IsItalic;
    internal int Weight;
    private string fontName;
    private static HashSet<string> reservedNames;
    static FontFileReader() {
        // Encoding.Unicode is UTF-16 little-endian.
        DefaultEncoding = System.Text.Encoding.Unicode;
        // StringComparer.OrdinalIgnoreCase makes lookups in this set ignore letter case.
        reservedNames = new HashSet<string>(new string[]{StringLookup.sfz(-1029247695), StringLookup.sfz(-1029247681), StringLookup.sfz(-1029247701), StringLookup.sfz(-1029247658), StringLookup.sfz(-1029247675), StringLookup.sfz(-1029247631)}, StringComparer.OrdinalIgnoreCase);
        standardNames = new string[9];
        standardNames[0] = StringLookup.sfz(-1029247620);
        standardNames[1] = StringLookup.sfz(-1029247639);
        standardNames[2] = StringLookup.sfz(-1029322990);
        standardNames[3] = StringLookup.sfz(-1029322810);
        standardNames[4] = StringLookup.sfz(-1029323000);
        standardNames[5] = StringLookup.sfz(-1029322955);
        standardNames[6] = StringLookup.sfz(-1029322775);
        standardNames[7] = StringLookup.sfz(-1029322765);
        standardNames[8] = StringLookup.sfz(-1029247854);
        // extendedNames holds one leading entry, followed by the same nine strings as
        // standardNames in the same order.
        extendedNames = new string[10];
        extendedNames[0] = StringLookup.sfz(-1029322800);
        extendedNames[1] = StringLookup.sfz(-1029247620);
        extendedNames[2] = StringLookup.sfz(-1029247639);
        extendedNames[3] = StringLookup.sfz(-1029322990);
        extendedNames[4] = StringLookup.sfz(-1029322810);
        extendedNames[5] = StringLookup.sfz(-1029323000);
        extendedNames[6] = StringLookup.sfz(-1029322955);
        extendedNames[7] = StringLookup.sfz(-1029322775);
        extendedNames[8] = StringLookup.sfz(-1029322765);
        extendedNames[9] = StringLookup.sfz(-1029247854);
        // For n from 1 to 20, entry n is the largest k with 2 to the power k not above n, so 1
        // gives 0, 5 gives 2 and 16 gives 4. Entry 0 is 0.
        levelTable = new short[]{0, 0, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4};
    }
    private string sourcePath = string.Empty;
    internal List<ScriptKind> scripts = new List<ScriptKind>();
    internal FontFileReader(BinaryReader input, string path) {
        sourcePath = path;
        if (input == null) {
            throw new System.ArgumentNullException(StringLookup.sfz(-1029247841));
        }
        reader = new BinaryTableReader(input);
        // ReadTables runs only after reader has been assigned.
        ReadTables();
    }
    /// <summary>
    /// This overload leaves sourcePath as the empty string from its initializer.
    /// </summary>
    public FontFileReader(BinaryReader input) {
        if (input == null) {
            throw new System.ArgumentNullException(StringLookup.sfz(-1029247864));
        }
        reader = new BinaryTableReader(input);
        ReadTables();
    }
    /// <summary>
    /// Reads the font's table directory (the version, the table count, then per table its tag,
    /// checksum, offset and length), the weight, italic flag, ascent and fixed pitch from the
    /// "OS/2", "hhea" and "post" tables, the advance widths ("hmtx"), and the glyph definition,
    /// substitution and positioning tables.
    /// </summary>
    private void ReadTables() {
        reader.Seek(0);
        Version = ReadInt();
        // "OTTO": the outlines are in a compact font format table.
        IsCompact = Version == 0x4F54544F;
        tableCount = reader.ReadUInt16();
        reader.Seek(12);
        tables = new Dictionary<string, TableHeader>();
        for (int i = 0; i < tableCount; i++) {
            int high = reader.ReadUInt16();
            int low = reader.ReadUInt16();
            string tag = new string(new char[] { (char)(high >> 8), (char)(high & 0xFF), (char)(low >> 8), (char)(low & 0xFF) });
            TableHeader header;
            header.Checksum = ReadInt();
            header.Offset = ReadInt();
            header.Length = ReadInt();
            tables[tag] = header;
        }
        TableHeader table;
        if (tables.TryGetValue("OS/2", out table)) {
            reader.Seek(table.Offset + 4);
            Weight = reader.ReadUInt16();
            reader.Seek(table.Offset + 62);
            IsItalic = (reader.ReadUInt16() & 1) != 0;
        }
        if (tables.TryGetValue("hhea", out table)) {
            reader.Seek(table.Offset + 4);
            Ascent = (short)reader.ReadUInt16();
        }
        if (tables.TryGetValue("post", out table)) {
            reader.Seek(table.Offset + 12);
            IsFixedPitch = ReadInt() != 0;
        }
        TableHeader advances;
        if (tables.TryGetValue("hhea", out table) && tables.TryGetValue("hmtx", out advances)) {
            reader.Seek(table.Offset + 34);
            widths = new int[reader.ReadUInt16()];
            reader.Seek(advances.Offset);
            for (int i = 0; i < widths.Length; i++) {
                widths[i] = reader.ReadUInt16();
                reader.ReadUInt16();
            }
        }
        tables.TryGetValue("GDEF", out table);
        locator = new TableLocator(reader, table);
        if (tables.TryGetValue("GSUB", out table)) {
            layout = new PrimaryLayout(reader, table.Offset, locator, this);
        }
        if (tables.TryGetValue("GPOS", out table)) {
            positions = new PositionLayout(reader, table.Offset, locator, this);
        }
        isLoaded = true;
    }

    /// <summary>
    /// Reads a big-endian 32-bit value.
    /// </summary>
    private int ReadInt() {
        return reader.ReadUInt16() << 16 | reader.ReadUInt16();
    }

    private PositionLayout positions;

    /// <summary>
    /// The advance width of a glyph in font units ("hmtx"); glyphs past its list take the last
    /// width.
    /// </summary>
    internal int Advance(int glyph) {
        return widths == null || widths.Length == 0 ? 0 : widths[Math.Min(glyph, widths.Length - 1)];
    }
}
