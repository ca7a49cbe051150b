/// <summary>
/// Caches the digest size and block size of a ConnectionSettings2, read once at construction.
/// </summary>
internal sealed class ByteCursor : BinaryBufferBase
{
    private ConnectionSettings2 digest;
    private int digestSize;
    private int blockSize;
    internal ByteCursor(ConnectionSettings2 source)
    {
        digest = source;
        digestSize = source.GetDigestSize();
        blockSize = source.GetBlockSize();
    }
}
