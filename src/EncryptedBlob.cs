internal sealed partial class EncryptedBlob
{
    private Asn1ValueBase header;
    private IntegerEncoding encoding;
    private Asn1ValueBase payload;
    private ObjectIdentifierValue algorithm;
    /// <summary>
    /// Parsing runs inside the constructor, so any failure raised by Parse comes out of
    /// construction itself.
    /// </summary>
    internal EncryptedBlob(byte[] data)
    {
        ByteReader reader = new ByteReader(data);
        Parse(reader);
    }

    /// <summary>
    /// Reads encrypted data as CMS (RFC 5652) writes it: a SEQUENCE of the version and the
    /// encrypted content info, which holds the content type, the content encryption algorithm
    /// (kept as the header) and the encrypted content ([0], kept as the payload, when present).
    /// </summary>
    private void Parse(ByteReader reader)
    {
        NodeList data = NodeList.GetInstance(reader.ReadNext());
        encoding = new IntegerEncoding(ByteData.FromObject(data[0]).GetValue().ToByteArray());
        NodeList info = NodeList.GetInstance(data[1]);
        algorithm = new ObjectIdentifierValue(ObjectIdentifier.GetInstance(info[0]).GetId());
        header = (Asn1ValueBase)info[1];
        payload = info.Count() > 2 ? (Asn1ValueBase)info[2] : null;
    }
}
