/*
 * Non-generic enumerator over a SourceList that reads the list's count on every step, so it
 * follows the list's current size.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class SourceEnumerator : IEnumerator {
    private SourceList source;

    /// <summary>
    /// -1 means the enumerator sits before the first item.
    /// </summary>
    private int position = -1;

    public SourceEnumerator(SourceList list) {
        if (list == null) {
            throw new ArgumentNullException(StringLookup.Get(-1029578309));
        }

        source = list;
    }

    public object Current {
        get {
            if (position < 0 || position >= source.GetCount()) {
                throw new InvalidOperationException(StringLookup.Get(-1029578332));
            }

            return source[position];
        }
    }

    /// <summary>
    /// The position increments even past the end, so once this returns false it keeps returning
    /// false until Reset.
    /// </summary>
    public bool MoveNext() {
        position += 1;
        return position < source.GetCount();
    }

    public void Reset() {
        position = -1;
    }
}
