/// <summary>
/// Wraps a byte array with a bit cursor that starts at bit 7, the most significant.
/// </summary>
internal sealed class MsbBitBuffer {
    private byte[] data;
    private int bitPosition;
    internal int Length;

    internal MsbBitBuffer(byte[] buffer) {
        data = buffer;
        bitPosition = 7;
    }
}
