/// <summary>
/// Holds an OutputSink and DigestBase for a bit writer, with an open flag that starts
/// false.
/// </summary>
internal sealed class NodeCursor : IBitWriter
{
    private readonly DigestBase settings;
    private readonly OutputSink sink;
    private bool isOpen;
    internal NodeCursor(OutputSink outputSink, DigestBase connectionSettings)
    {
        settings = connectionSettings;
        sink = outputSink;
    }

    /// <summary>
    /// Sets up for signing or verifying with the key; the digest starts afresh.
    /// </summary>
    public void WriteBit(bool forEncryption, KeyMaterial key)
    {
        isOpen = forEncryption;
        sink.Init(forEncryption, key);
        settings.Reset();
    }

    public void WriteByte(byte value)
    {
        settings.Update(value);
    }

    public void WriteBytes(byte[] data, int offset, int count)
    {
        settings.BlockUpdate(data, offset, count);
    }

    /// <summary>
    /// Verifies: the signature run through the key must give the digest of the bytes written
    /// (compared at equal length, leading zeros aside).
    /// </summary>
    public bool TryWrite(byte[] data)
    {
        if (isOpen)
        {
            throw new System.InvalidOperationException();
        }
        byte[] hash = new byte[settings.GetDigestSize()];
        settings.DoFinal(hash, 0);
        byte[] recovered;
        try
        {
            recovered = sink.ProcessBlock(data, 0, data.Length);
        }
        catch (System.ArgumentException)
        {
            return false;
        }
        int length = System.Math.Max(hash.Length, recovered.Length);
        for (int i = 0; i < length; i++)
        {
            int a = i < length - hash.Length ? 0 : hash[i - (length - hash.Length)];
            int b = i < length - recovered.Length ? 0 : recovered[i - (length - recovered.Length)];
            if (a != b)
            {
                return false;
            }
        }
        return true;
    }
}
