/*
 * Keeps the working state of one scope: it is a property bag that stores one normalized string
 * entry of its own, and it also holds many lists, name maps and property bags. The constructor
 * sets the nesting level to zero and creates every list, dictionary and bag except propertyStack
 * and scopeProperties. Those two stay null until something else assigns them. The later fields
 * record node values and visited sets, and entriesByList keeps a per-list ordinal index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class ScopeState : PropertyBag
{
    public ScopeState()
    {
        // Uses the indexer inherited from PropertyBag, so this entry is already in place before
        // any of the fields below are created.
        this[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029363490));
        this.nestingLevel = 0;
        this.primaryValues = new ValueList();
        this.secondaryValues = new ValueList();
        this.pendingValues = new ValueList();
        this.namedValues = new Dictionary<string, NodeValue>();
        this.properties = new PropertyBag();
        this.resourceValues = new ValueList();
        this.sharedValues = new Dictionary<string, NodeValue>();
        this.names = new List<string>();
        this.defaults = new PropertyBag();
        this.extraValues = new ValueList();
        this.overrides = new PropertyBag();
        this.attributes = new PropertyBag();
        this.annotationValues = new ValueList();
        this.fieldValues = new ValueList();
        this.outlineValues = new ValueList();
    }
    private static object syncRoot = new object();
    private ValueList primaryValues;
    private DocumentRenderer renderer;
    [ThreadStatic]
    private int nestingLevel;
    private Rect bounds;
    private ValueList secondaryValues;
    [ThreadStatic]
    private int depthCounter;
    private ValueList pendingValues;
    private Dictionary<string, NodeValue> namedValues;
    private PropertyBag properties;
    private List<PropertyBag> propertyStack;
    private ValueList resourceValues;
    private Dictionary<string, NodeValue> sharedValues;
    private List<string> names;
    private ValueList extraValues;
    private PropertyBag defaults;
    internal bool IsDirty;
    internal bool IsReady;
    private PropertyBag overrides;
    internal bool IsHidden2;
    private bool hasChanges;
    private bool isInitialized;
    internal bool IsEnabled;
    private PropertyBag attributes;
    private ValueList annotationValues;
    private bool isCached;
    internal bool IsSelected;
    private ValueList fieldValues;
    internal bool IsActive;
    private int index;
    private bool isClosed;
    private ValueList outlineValues;
    internal bool IsFocused;
    private bool isPending;
    internal bool IsLocked;
    private SceneNode currentNode;
    private PropertyBag scopeProperties;
    private bool isProcessed;
    private List<int> indices = new List<int>();
    private HashSet<SceneNode> visitedNodes = new HashSet<SceneNode>();
    private HashSet<NodeValue> visitedValues = new HashSet<NodeValue>();
    /// <summary>
    /// The comparer matches keys by identity, so two ValueList objects with the same contents still
    /// get separate index entries, and the lookup ignores any Equals override on ValueList.
    /// </summary>
    private readonly Dictionary<ValueList, OrdinalIndexEntry> entriesByList = new Dictionary<ValueList, OrdinalIndexEntry>(new ReferenceEqualityComparer());

    /// <summary>
    /// Compares by reference and hashes with RuntimeHelpers.GetHashCode, so the result does not
    /// depend on what a list holds.
    /// </summary>
    private sealed class ReferenceEqualityComparer : IEqualityComparer<ValueList>
    {
        public bool Equals(ValueList c, ValueList x)
        {
            return ReferenceEquals(c, x);
        }
        public int GetHashCode(ValueList c)
        {
            return RuntimeHelpers.GetHashCode(c);
        }
    }

    private sealed class OrdinalIndexEntry
    {
        public OrdinalIndexEntry()
        { }
        internal int Depth;
        /// <summary>
        /// -1 means that no index has been recorded yet.
        /// </summary>
        internal int LastIndex = -1;
        /// <summary>
        /// Names are compared ordinally, so keys that differ only in case or culture are kept
        /// apart.
        /// </summary>
        internal readonly Dictionary<string, List<int>> indexByName = new Dictionary<string, List<int>>(StringComparer.Ordinal);
    }
}
