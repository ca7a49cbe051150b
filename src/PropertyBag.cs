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
    /// __n424920b447176a3af5a3a471 value, calls SetValue(this), and copies primaryHandler but not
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
        __n424920b447176a3af5a3a471(source.__n424920b447176a3af5a3a471());
        SetValue(this);
        isInitialized = true;
        primaryHandler = source.primaryHandler;
    }
}
