/*
 * Holds an object identifier as dotted text, optionally along with its encoded bytes.
 */
using System;
using System.IO;

internal sealed partial class ObjectIdentifierValue : EncodedValue2
{
    private string id;
    private byte[] data;
    private MemoryStream stream;
    private char separator = '.';
    public ObjectIdentifierValue(string value) : base(ValueKind.ObjectIdentifier)
    {
        // Null and empty strings are both rejected with NullReferenceException.
        if (string.IsNullOrEmpty(value))
        {
            throw new NullReferenceException(StringLookup.Get(-1029556081));
        }
        id = value;
    }
    public ObjectIdentifierValue(byte[] bytes) : base(ValueKind.ObjectIdentifier)
    {
        id = Decode(bytes);
        // Keeps a clone of the bytes, so later changes by the caller do not reach the stored data;
        // null stays null.
        data = ((bytes == null) ? (null) : ((byte[])bytes.Clone()));
    }
}
