/// <summary>
/// Wraps a byte array with a bit cursor that starts at bit 7, the most significant.
/// </summary>
internal sealed class ByteBuffer2 {
    private byte[] data;
    private int bitPosition;
    internal int Length;

    internal ByteBuffer2(byte[] buffer) {
        data = buffer;
        bitPosition = 7;
    }
}
