/*
 * Registry of names, node lists and name-to-value maps for a PDF document. Both constructors add
 * the same thirteen names to names in the same order. Only the constructor that takes a document
 * stores the settings and then calls Initialize with the document. The parameterless constructor
 * skips both, so settings stays unset.
 */
using System.Collections.Generic;

internal sealed partial class SchemaRegistry
{
    internal SchemaRegistry(LoadedPdfDocument c, fu x)
    {
        // Settings are stored before the names are added and before Initialize runs, so they are
        // available during Initialize.
        this.settings = x;
        // Add keeps insertion order. The parameterless constructor repeats this exact sequence, so
        // any change here has to be made in both places.
        this.names.Add(StringLookup.sfz(-1029247763));
        this.names.Add(StringLookup.sfz(-1029322800));
        this.names.Add(StringLookup.sfz(-1029247620));
        this.names.Add(StringLookup.sfz(-1029247639));
        this.names.Add(StringLookup.sfz(-1029322990));
        this.names.Add(StringLookup.sfz(-1029322810));
        this.names.Add(StringLookup.sfz(-1029323000));
        this.names.Add(StringLookup.sfz(-1029322955));
        this.names.Add(StringLookup.sfz(-1029322775));
        this.names.Add(StringLookup.sfz(-1029322765));
        this.names.Add(StringLookup.sfz(-1029326436));
        this.names.Add(StringLookup.sfz(-1029322756));
        this.names.Add(StringLookup.sfz(-1029247854));
        this.Initialize(c);
    }
    internal SchemaRegistry()
    {
        this.names.Add(StringLookup.sfz(-1029247763));
        this.names.Add(StringLookup.sfz(-1029322800));
        this.names.Add(StringLookup.sfz(-1029247620));
        this.names.Add(StringLookup.sfz(-1029247639));
        this.names.Add(StringLookup.sfz(-1029322990));
        this.names.Add(StringLookup.sfz(-1029322810));
        this.names.Add(StringLookup.sfz(-1029323000));
        this.names.Add(StringLookup.sfz(-1029322955));
        this.names.Add(StringLookup.sfz(-1029322775));
        this.names.Add(StringLookup.sfz(-1029322765));
        this.names.Add(StringLookup.sfz(-1029326436));
        this.names.Add(StringLookup.sfz(-1029322756));
        this.names.Add(StringLookup.sfz(-1029247854));
    }
    /// <summary>
    /// Sixty-four values in eight rows of eight, read row by row as an 8x8 block. Because it is
    /// static readonly, every instance shares one array, although its elements can still be
    /// written.
    /// </summary>
    private static readonly int[] DefaultQuantizationTable = new int[]
    {
        16, 11, 10, 16, 24, 40, 51, 61,
        12, 12, 14, 19, 26, 58, 60, 55,
        14, 13, 16, 24, 40, 57, 69, 56,
        14, 17, 22, 29, 51, 87, 80, 62,
        18, 22, 37, 56, 68, 109, 103, 77,
        24, 35, 55, 64, 81, 104, 113, 92,
        49, 64, 78, 87, 103, 121, 120, 101,
        72, 92, 95, 98, 112, 100, 103, 99
    };
    private List<IndirectObjectId> firstNodes = new List<IndirectObjectId>();
    private List<IndirectObjectId> secondNodes = new List<IndirectObjectId>();
    private List<string> names = new List<string>();
    private List<IndirectObjectId> thirdNodes = new List<IndirectObjectId>();
    private List<IndirectObjectId> fourthNodes = new List<IndirectObjectId>();
    private List<string> extraNames = new List<string>();
    private Dictionary<string, NodeValue> valuesByName = new Dictionary<string, NodeValue>();
    private List<IndirectObjectId> fifthNodes = new List<IndirectObjectId>();
    private Dictionary<string, List<string>> namesByKey = new Dictionary<string, List<string>>();
    private Dictionary<string, NodeValue> sharedValues = new Dictionary<string, NodeValue>();
    private fu settings;
    private LoadedPdfDocument document;
    private bool isLoaded;
    /// <summary>
    /// Starts as an empty string, not null.
    /// </summary>
    private string prefix = string.Empty;
    private bool isProcessed;

    /// <summary>
    /// Binds the registry to the loaded document it describes.
    /// </summary>
    private void Initialize(LoadedPdfDocument c)
    {
        this.document = c;
        this.isLoaded = true;
    }
}
