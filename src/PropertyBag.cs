/*
 * Keeps NodeValue entries keyed by NormalizedString, along with state flags, a parent link and two
 * ItemActivatedHandler slots.
 */
using System;
using System.Collections.Generic;
using SkiaSharp;

internal partial class PropertyBag : NodeValue, IValueHolder {
    private static object syncRoot = new object();
    private Dictionary<NormalizedString, NodeValue> entries;
    private bool isEnabled = true;
    private bool isInitialized;
    private bool isChanged;
    private bool isSorted;
    private RegistrationState registrationState;
    private bool isSealed;
    private int version;
    private int selectedIndex = -1;
    private PdfReader reader;
    internal PropertyBag Parent;
    internal bool IsHidden;
    internal bool IsReadOnly;
    private bool isLocked;
    private int startIndex;
    private int endIndex;
    private string name = string.Empty;
    private ItemActivatedHandler primaryHandler;
    private ItemActivatedHandler secondaryHandler;
    internal PropertyBag() {
        entries = new Dictionary<NormalizedString, NodeValue>();
        isInitialized = true;
    }
    /// <summary>
    /// Copy constructor: rejects null, copies every entry into a new dictionary, carries over the
    /// reader (SetReader(source.GetReader())), calls SetValue(this), and copies primaryHandler but not
    /// secondaryHandler.
    /// </summary>
    internal PropertyBag(PropertyBag source) {
        isEnabled = true;
        selectedIndex = -1;
        name = string.Empty;
        if (source == null) {
            throw new System.ArgumentNullException(StringLookup.sfz(-1029566937));
        }
        entries = new Dictionary<NormalizedString, NodeValue>();
        // The copy has its own dictionary but shares the same NodeValue instances. Adding or
        // removing entries leaves the source untouched, while a value changed in place is seen by
        // both.
        foreach (KeyValuePair<NormalizedString, NodeValue> entry in source.entries) {
            NormalizedString key = entry.Key;
            NodeValue value = entry.Value;
            entries[key] = value;
        }
        SetReader(source.GetReader());
        SetValue(this);
        isInitialized = true;
        primaryHandler = source.primaryHandler;
    }

    /// <summary>
    /// The value under the key, or null when the key is absent.
    /// </summary>
    internal NodeValue this[NormalizedString key] {
        get {
            NodeValue value;
            return entries.TryGetValue(key, out value) ? value : null;
        }
        set { Store(key, value); }
    }

    internal NodeValue this[string key] {
        get { return this[new NormalizedString(key)]; }
        set { Store(new NormalizedString(key), value); }
    }

    /// <summary>
    /// Sets the value under the key; a null value removes the key, as a PDF null entry is the same
    /// as no entry.
    /// </summary>
    private void Store(NormalizedString key, NodeValue value) {
        if (value == null) {
            entries.Remove(key);
        } else {
            entries[key] = value;
        }
        isChanged = true;
    }

    internal NodeValue Get(string key) {
        return this[key];
    }

    internal NodeValue GetItem(string key) {
        return this[key];
    }

    internal NodeValue Entry(string key) {
        return this[key];
    }

    internal void Set(string key, NodeValue value) {
        this[key] = value;
    }

    internal void Put(string key, NodeValue value) {
        this[key] = value;
    }

    internal void SetItem(string key, NodeValue value) {
        this[key] = value;
    }

    internal void SetValue(string key, NodeValue value) {
        this[key] = value;
    }

    /// <summary>
    /// Stores a reference to the object that the given class stands for.
    /// </summary>
    internal void Set(string key, ColumnSpecBase value) {
        this[key] = value == null ? null : new ItemWrapper(value);
    }

    internal void SetValue(string key, int value) {
        this[key] = new NumericValue(value);
    }

    /// <summary>
    /// Stores a PDF boolean.
    /// </summary>
    internal void SetFlag(string key, bool value) {
        this[key] = new BlobValue(value);
    }

    /// <summary>
    /// Stores the text as a PDF name.
    /// </summary>
    internal void SetValue(string key, string name) {
        this[key] = new NormalizedString(name);
    }

    internal void SetValue(string key, float value) {
        this[key] = new NumericValue(value);
    }

    /// <summary>
    /// Stores the values as an array.
    /// </summary>
    internal void Set(string key, NodeValue[] values) {
        ValueList list = new ValueList();
        foreach (NodeValue value in values) {
            list.Add(value);
        }
        this[key] = list;
    }

    /// <summary>
    /// Stores the text as a PDF string.
    /// </summary>
    internal void SetString(string key, string text) {
        this[key] = new EncodedText(text);
    }

    /// <summary>
    /// Stores the text as a PDF name.
    /// </summary>
    internal void SetName(string key, string name) {
        this[key] = new NormalizedString(name);
    }

    /// <summary>
    /// Stores the text as a PDF name when asName is set, otherwise as a PDF string.
    /// </summary>
    internal void SetNameOrString(string key, string text, bool asName) {
        if (asName) {
            SetName(key, text);
        } else {
            SetString(key, text);
        }
    }

    /// <summary>
    /// Stores the time as a PDF date string, e.g. D:20240131143000+01'00'.
    /// </summary>
    internal void Entry(string key, DateTime time) {
        TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(time);
        string zone = offset == TimeSpan.Zero ? "Z" : (offset < TimeSpan.Zero ? "-" : "+") + Math.Abs(offset.Hours).ToString("00") + "'" + Math.Abs(offset.Minutes).ToString("00") + "'";
        SetString(key, "D:" + time.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) + zone);
    }

    /// <summary>
    /// Removes the key.
    /// </summary>
    internal void Remove(string key) {
        Remove(new NormalizedString(key));
    }

    internal void Remove(NormalizedString key) {
        if (entries.Remove(key)) {
            isChanged = true;
        }
    }

    /// <summary>
    /// The number of entries.
    /// </summary>
    internal int Count() {
        return entries.Count;
    }

    internal bool ContainsKey(string key) {
        return entries.ContainsKey(new NormalizedString(key));
    }

    internal bool ContainsKey(NormalizedString key) {
        return entries.ContainsKey(key);
    }

    /// <summary>
    /// The keys.
    /// </summary>
    internal ICollection<NormalizedString> GetKeys() {
        return entries.Keys;
    }

    /// <summary>
    /// The values.
    /// </summary>
    internal ICollection<NodeValue> GetValues() {
        return entries.Values;
    }

    /// <summary>
    /// The entries themselves (changes show in this dictionary).
    /// </summary>
    internal Dictionary<NormalizedString, NodeValue> GetEntries() {
        return entries;
    }

    internal Dictionary<NormalizedString, NodeValue> GetItems() {
        return entries;
    }

    /// <summary>
    /// Looks the key up here and then in the ancestors reached through parentKey (e.g. a form
    /// field's inheritable entries); null when no dictionary on the way has it.
    /// </summary>
    internal NodeValue GetInherited(PdfReader source, string key, string parentKey) {
        PropertyBag node = this;
        HashSet<PropertyBag> seen = new HashSet<PropertyBag>();
        while (node != null && seen.Add(node)) {
            NodeValue value = node[key];
            if (value != null) {
                return value;
            }
            NodeValue parent = node[parentKey];
            ItemWrapper reference = parent as ItemWrapper;
            node = (reference != null ? reference.GetValue() : parent) as PropertyBag;
        }
        return null;
    }

    internal NodeValue Get(PdfReader source, string key, string parentKey) {
        return GetInherited(source, key, parentKey);
    }

    /// <summary>
    /// Marks the dictionary as changed.
    /// </summary>
    internal void Update() {
        SetValue(this);
    }

    internal void ClearModified() {
        isChanged = false;
    }

    /// <summary>
    /// Whether the dictionary changed since it was loaded or last cleared.
    /// </summary>
    public bool GetValue() {
        return isChanged;
    }

    /// <summary>
    /// Marks the dictionary as changed by the given sender.
    /// </summary>
    public void SetValue(object sender) {
        isChanged = true;
        version++;
    }

    /// <summary>
    /// The reader the dictionary was loaded from, if any.
    /// </summary>
    internal PdfReader GetReader() {
        return reader;
    }

    internal void SetReader(PdfReader source) {
        reader = source;
    }

    /// <summary>
    /// Adds a handler to the primary handler slot.
    /// </summary>
    internal void AddActivatedHandler(ItemActivatedHandler handler) {
        primaryHandler += handler;
    }

    internal void AddHandler(ItemActivatedHandler handler) {
        primaryHandler += handler;
    }

    /// <summary>
    /// Adds a handler to the secondary handler slot.
    /// </summary>
    internal void AddDeactivatedHandler(ItemActivatedHandler handler) {
        secondaryHandler += handler;
    }

    /// <summary>
    /// Adds a handler to the primary handler slot (the one a change of the dictionary reports to).
    /// </summary>
    internal void Subscribe(ItemActivatedHandler handler) {
        primaryHandler += handler;
    }

    /// <summary>
    /// The revision of the file the dictionary belongs to; -1 for one made in memory.
    /// </summary>
    private int revision;

    internal void __n09d0ebd9560cb889c62b1ec5(int value) {
        revision = value;
    }

    /// <summary>
    /// Stores a name (as SetName does).
    /// </summary>
    internal void Put(string key, string name) {
        SetName(key, name);
    }

    /// <summary>
    /// Removes the entry (as Remove(string) does).
    /// </summary>
    internal void Put(string key) {
        Remove(key);
    }

    internal void SetValue(string key, bool value) {
        SetFlag(key, value);
    }

    internal void SetValue(string key, ColumnSpecBase value) {
        Set(key, value);
    }

    /// <summary>
    /// Stores the text as a PDF name, as SetValue does.
    /// </summary>
    internal void Set(string key, string name) {
        SetValue(key, name);
    }

    /// <summary>
    /// Stores a PDF boolean under the key.
    /// </summary>
    internal void SetBoolean(string key, bool value) {
        SetItem(key, new BlobValue(value));
    }

    /// <summary>
    /// Clears the key's entry (removes it, as Remove(string) does).
    /// </summary>
    internal void SetItem(string key) {
        Remove(key);
    }
}
