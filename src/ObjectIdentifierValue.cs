/*
 * Holds an object identifier as dotted text, optionally along with its encoded bytes.
 */
using System;
using System.IO;

internal sealed partial class ObjectIdentifierValue : Asn1ValueBase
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

    /// <summary>
    /// Dotted text of DER contents (base-128 arcs, the first holding 40 * first + second); the
    /// same rule ObjectIdentifier reads with.
    /// </summary>
    private string Decode(byte[] bytes)
    {
        return new ObjectIdentifier(bytes).GetId();
    }

    internal string GetId()
    {
        return id;
    }

    internal override void WriteTo(Asn1Writer output)
    {
        if (data == null)
        {
            stream = new MemoryStream();
            new ObjectIdentifier(id).WriteTo(new Asn1Writer(stream));
            output.BaseStream.Write(stream.ToArray(), 0, (int)stream.Length);
            return;
        }
        WriteElement(output, 0, (int)ValueKind.ObjectIdentifier, data);
    }

    protected override bool IsEqualTo(Asn1ValueBase other)
    {
        return id == ((ObjectIdentifierValue)other).id;
    }

    public override int GetKind()
    {
        return (int)ValueKind.ObjectIdentifier;
    }

    internal override int ComputeHashCode()
    {
        return id.GetHashCode();
    }
}
