/*
 * Keeps shared resources in a list and in a map keyed by long id, and maps each value back to its
 * id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A table of shared resources, indexed by id and by value.
/// </summary>
internal sealed class ResourceTable2
{
    private int nextId;
    internal int Version;
    private List<ItemWrapper> entries = new List<ItemWrapper>();
    internal Dictionary<long, ItemWrapper> entriesById = new Dictionary<long, ItemWrapper>();
    /// <summary>
    /// This map and pendingValues both use ReferenceComparer.Instance, so they agree on when two
    /// values count as the same key.
    /// </summary>
    private Dictionary<NodeValue, long> idsByValue = new Dictionary<NodeValue, long>(ReferenceComparer.Instance);
    private HashSet<NodeValue> pendingValues = new HashSet<NodeValue>(ReferenceComparer.Instance);

    internal ResourceTable2()
    {
    }

    /// <summary>
    /// Static, so every table shares this one lock object.
    /// </summary>
    protected static object syncRoot = new object();
}
