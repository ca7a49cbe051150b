/*
 * Wraps an int array, rejects null with ArgumentNullException, and stores the caller's array
 * without copying it.
 */
using System;

internal sealed class IntBuffer : ValueHolder2 {
    private int[] values;
    internal IntBuffer(int[] values) {
        if (values == null) {
            throw new System.ArgumentNullException(StringLookup.sfz(-1029250068));
        }
        this.values = values;
    }
}
