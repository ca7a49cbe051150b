/*
 * Flattens node values into sequences: yields a looked-up entry's list items or its single value.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Internal implementation details - not a public API.
/// </summary>
internal static partial class ItemSequences {
    /// <summary>
    /// Enumerates the values held by a looked-up entry: each item of a list, or the single value.
    /// </summary>
    private static IEnumerable<NodeValue> EnumerateChildren(PropertyBag source) {
        var value = Unwrap(source.Get(StringLookup.sfz(-1029435931)));
        // A list yields each item in order; a null value yields an empty sequence.
        if ((object)value is ValueList list) {
            for (int index = 0; index < list.Count(); index++)
                yield return list[index];
        } else if (value != null) {
            yield return value;
        }
    }
}
