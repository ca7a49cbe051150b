/// <summary>
/// Holds a byte array without copying it, and a position that starts at zero.
/// </summary>
internal sealed class ByteCursor2
{
    byte[] data;

    int position;

    public ByteCursor2(byte[] data)
    {
        this.data = data;
        this.position = 0;
    }
}
