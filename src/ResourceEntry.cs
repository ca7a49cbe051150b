/*
 * Describes a resource whose fields are all fixed by the constructor. Only Kind is writable,
 * starting at BackendKind.Default, and Data keeps the caller's array.
 */
using System;

internal sealed class ResourceEntry {
    internal readonly byte[] Data;
    internal readonly string Name;
    internal readonly int Offset;
    internal readonly int Size;
    internal readonly int Flags;
    internal readonly string Label;
    internal BackendKind Kind = BackendKind.Default;
    internal ResourceEntry(byte[] data, string name, int offset, int size, int flags, string label) {
        Data = data;
        Name = name;
        Offset = offset;
        Size = size;
        Flags = flags;
        Label = label;
    }
}
