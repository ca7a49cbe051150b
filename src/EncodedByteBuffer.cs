/*
 * Byte array of the given capacity, with a length counter and an encoding fetched by name for each
 * instance.
 */
using System.Text;

internal sealed class EncodedByteBuffer
{
    private byte[] _buffer;
    private int _length;
    private readonly Encoding _encoding = Encoding.GetEncoding(StringLookup.Get(-1029277809));

    public EncodedByteBuffer(int capacity)
    {
        _buffer = new byte[capacity];
    }
}
