/*
 * Wraps an IStreamEncoder with a byte buffer whose size the encoder supplies. The position starts
 * at zero, and a null encoder is rejected.
 */
#pragma warning disable CS1591

internal class BufferedBlockCipher : pu
{
    internal byte[] Buffer;
    internal int BufferPosition;
    internal bool IsEndOfStream;
    internal IStreamEncoder Source;
    internal BufferedBlockCipher(IStreamEncoder encoder)
    {
        if (encoder == null) {
            throw new System.ArgumentNullException(StringLookup.Get(-1029561119));
        }
        Source = encoder;
        Buffer = new byte[encoder.GetBlockSize()];
        BufferPosition = 0;
    }

    /// <summary>
    /// For subclasses that set the encoder and the buffer themselves.
    /// </summary>
    protected BufferedBlockCipher()
    {
    }

    /// <summary>
    /// Empties the buffer and sets up the encoder for the direction with the key material.
    /// </summary>
    internal void Initialize(bool forEncryption, KeyMaterial parameters)
    {
        BufferPosition = 0;
        System.Array.Clear(Buffer, 0, Buffer.Length);
        Source.Encode(forEncryption, parameters);
    }
}
