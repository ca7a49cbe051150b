/*
 * Keeps shared resources in a list and in a map keyed by long id, and maps each value back to its
 * id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A table of shared resources, indexed by id and by value.
/// </summary>
internal sealed class IndirectObjectTable
{
    private int nextId;
    internal int Version;
    private List<ItemWrapper> entries = new List<ItemWrapper>();
    internal Dictionary<long, ItemWrapper> entriesById = new Dictionary<long, ItemWrapper>();
    /// <summary>
    /// This map and pendingValues both use ReferenceComparers.Instance, so they agree on when two
    /// values count as the same key.
    /// </summary>
    private Dictionary<NodeValue, long> idsByValue = new Dictionary<NodeValue, long>(ReferenceComparers.Instance);
    private HashSet<NodeValue> pendingValues = new HashSet<NodeValue>(ReferenceComparers.Instance);

    internal IndirectObjectTable()
    {
    }

    /// <summary>
    /// Static, so every table shares this one lock object.
    /// </summary>
    protected static object syncRoot = new object();

    /// <summary>
    /// Registers the value as an indirect object and gives its reference; a value already
    /// registered keeps its number. Numbers start at 1.
    /// </summary>
    internal ItemWrapper Add(NodeValue value)
    {
        long id;
        if (idsByValue.TryGetValue(value, out id))
        {
            return entriesById[id];
        }
        id = ++nextId;
        ItemWrapper reference = new ItemWrapper(value, new IndirectObjectId(id, 0));
        entries.Add(reference);
        entriesById[id] = reference;
        idsByValue[value] = id;
        Version++;
        return reference;
    }
}
