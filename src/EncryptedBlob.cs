internal sealed partial class EncryptedBlob
{
    private EncodedValue2 header;
    private IntegerEncoding encoding;
    private EncodedValue2 payload;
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
}
