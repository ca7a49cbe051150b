/*
 * Wraps one property dictionary together with an associated string, and can index the dictionary's
 * attribute streams by name. The NodeValue constructor keeps the value only when it is a
 * PropertyBag, and copies a header name out of it. The two-argument constructor adds the string.
 * When the header matches a fixed name, it also builds Root from the dictionary and fills
 * Attributes from a nested dictionary. The remaining fields start at their defaults or as empty
 * collections.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class ScriptContext : axr
{
    internal bool IsEnabled;
    
    private string title;
    
    internal Dictionary<string, byte[]> Blobs = new Dictionary<string, byte[]>();
    
    internal Dictionary<int, string> Keys = new Dictionary<int, string>();
    
    internal Dictionary<int, string> Values = new Dictionary<int, string>();
    
    private FontStyleFlags2 fontStyle;
    
    private PropertyBag properties;
    
    private Dictionary<double, string> valueNames;
    
    private Dictionary<string, double> nameValues;
    
    private Dictionary<double, string> extraNames;
    
    private Dictionary<string, string> replacements;
    
    private amo state;
    
    private float scale;
    
    private string prefix;
    
    private bool isParsed;
    
    private Dictionary<int, int> indexMap;
    
    private bool hasChanges;
    
    private bool isInitialized;
    
    private Dictionary<int, int> widths;
    
    private Dictionary<int, int> heights;
    
    private Dictionary<double, string> cache = new Dictionary<double, string>();
    
    public bool IsVisible;
    
    private Dictionary<int, int> offsets;
    
    private float baseline;
    
    internal bool IsLocked;
    
    internal bool IsActive;
    
    private bool isCompiled;
    
    internal static Dictionary<int, string> GlobalNames;
    
    internal Dictionary<string, cqm> Handlers;
    
    private Dictionary<int, string> labels;
    
    public byte[] Data;
    
    private ReaderSource source;
    
    internal bool IsOpen;
    
    internal bool IsSelected;
    
    internal bool IsHidden;
    
    internal bool IsEmpty;
    
    private string name;
    
    internal ddl Layout;
    
    private ConfigStore config;
    
    internal NamedObjectStore Root;
    
    /// <summary>
    /// isFirst starts true, while the other flags start false.
    /// </summary>
    private bool isFirst = true;
    
    internal Dictionary<long, ContentCache> Chunks = new Dictionary<long, ContentCache>();
    
    internal Dictionary<string, int> Indexes = new Dictionary<string, int>();
    
    /// <summary>
    /// text and suffix start as empty strings rather than null.
    /// </summary>
    private string text = string.Empty;
    
    private string suffix = string.Empty;
    
    internal Dictionary<string, PdfStreamObject> Attributes = new Dictionary<string, PdfStreamObject>();
    
    private Dictionary<int, string> symbols;
    
    private byte flags;
    
    internal List<string> Names = new List<string>();
    
    private bool isLoaded;
    
    private string[] parts;
    
    public EditablePath Owner;
    
    internal ContentCache Store = new ContentCache();
    
    public MemoryStream Stream = new MemoryStream();
    
    internal float Opacity;
    
    private PropertyBag resources;
    
    internal bool IsBusy;
    
    internal bool IsReadOnly;
    
    private string encoding;
    
    internal Dictionary<int, string> Aliases = new Dictionary<int, string>();
    
    internal Dictionary<int, string> Descriptions = new Dictionary<int, string>();
    
    public NormalizedString Header;
    
    internal bool IsFocused;
    public ScriptContext()
    {
    }
    public ScriptContext(NodeValue value) : this()
    {
        // A value of any other type leaves properties null, and Header then stays null as well.
        properties = (value as PropertyBag);
        if (properties != null && properties.ContainsKey(new NormalizedString(bvj.sfz(-1029433788))))
        {
            // The entry is cast with as, so an entry of another type leaves Header null.
            Header = (properties.GetEntries()[new NormalizedString(bvj.sfz(-1029433788))] as NormalizedString);
        }
    }
    public ScriptContext(NodeValue value, string stringValue) : this(value)
    {
        text = stringValue;
        // Header is non-null only when properties is, so the later uses of properties always have
        // a dictionary.
        if (Header != null && Header.GetName() == bvj.sfz(-1029433366))
        {
            Root = BuildStore(properties);
            if (properties.GetEntries().ContainsKey(new NormalizedString(bvj.sfz(-1029361903))))
            {
                // The nested entry passes through PdfReader.Resolve before the cast. A result that is
                // not a PropertyBag skips attribute loading.
                PropertyBag bag = (PdfReader.Resolve(properties.Get(bvj.sfz(-1029361903))) as PropertyBag);
                if (bag != null)
                {
                    ItemWrapper[] items = new ItemWrapper[bag.Count()];
                    NormalizedString[] keys = new NormalizedString[bag.Count()];
                    bag.GetEntries().Values.CopyTo(items, 0);
                    // Keys are copied into an array and the values are enumerated, pairing each
                    // value with the key at the same position. This relies on both collections
                    // enumerating in the same order.
                    bag.GetEntries().Keys.CopyTo(keys, 0);
                    int position = 0;
                    foreach (ItemWrapper current in bag.GetEntries().Values)
                    {
                        // Each entry is stored under its key's GetName() text. Add throws if two keys
                        // give the same text, and a value that is not a PdfStreamObject is stored
                        // as null.
                        Attributes.Add(keys[position].GetName(), (current.GetValue() as PdfStreamObject));
                        position++;
                    }
                }
            }
        }
    }
}
