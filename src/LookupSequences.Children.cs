/*
 * Flattens node values into sequences: yields every value in a keyed collection.
 */
using System.Collections.Generic;

internal static partial class LookupSequences {
    private static IEnumerable<NodeValue> EnumerateChildren(PropertyBag lookup) {
        if (lookup != null) {
            // Keys are copied into a new list before any value is read.
            foreach (var key in new List<NormalizedString>(lookup.GetKeys())) yield return lookup[key];
        }
    }
}
