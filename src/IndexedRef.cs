/*
 * Holds a content stream and an optional ushort index, each stored through an Assign overload
 * chosen by argument type.
 */
using System;

internal sealed partial class IndexedRef {
    private ContentStream stream;
    private ushort index;
    private bool hasIndex;

    public IndexedRef(ContentStream source, System.Nullable<ushort> position) {
        Assign(source);
        // Without a position, index stays 0 and hasIndex stays false.
        if (position.HasValue) {
            Assign(position.Value);
            Assign(true);
        }
    }

    private void Assign(ContentStream source) {
        stream = source;
    }

    private void Assign(ushort position) {
        index = position;
    }

    private void Assign(bool present) {
        hasIndex = present;
    }
}
