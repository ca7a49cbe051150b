/// <summary>
/// Caches the digest size and block size of a DigestBase, read once at construction.
/// </summary>
internal sealed class ByteCursor : BinaryBufferBase
{
    private DigestBase digest;
    private int digestSize;
    private int blockSize;
    internal ByteCursor(DigestBase source)
    {
        digest = source;
        digestSize = source.GetDigestSize();
        blockSize = source.GetBlockSize();
    }

    /// <summary>
    /// A key of length bits derived for encryption (purpose 1).
    /// </summary>
    internal override KeyMaterial Read(string name, int length)
    {
        return new RawKeyMaterial(Derive(1, length / 8));
    }

    /// <summary>
    /// A key of length bits (purpose 1) with an IV of ivLength bits (purpose 2).
    /// </summary>
    internal override KeyMaterial ReadRange(string name, int length, int ivLength)
    {
        return new BinaryPayload(new RawKeyMaterial(Derive(1, length / 8)), Derive(2, ivLength / 8));
    }

    /// <summary>
    /// A MAC key of length bits (purpose 3).
    /// </summary>
    internal override KeyMaterial ReadAt(int length)
    {
        return new RawKeyMaterial(Derive(3, length / 8));
    }

    /// <summary>
    /// The PKCS #12 key derivation (RFC 7292, appendix B.2) of size bytes for the given purpose,
    /// from the password (bufferA), the salt (bufferB) and the iteration count (bufferPosition).
    /// </summary>
    private byte[] Derive(int purpose, int size)
    {
        byte[] diversifier = new byte[blockSize];
        for (int i = 0; i < diversifier.Length; i++)
        {
            diversifier[i] = (byte)purpose;
        }
        byte[] input = Concat(Repeat(bufferB), Repeat(bufferA));
        byte[] result = new byte[size];
        byte[] hash = new byte[digestSize];
        byte[] block = new byte[blockSize];
        for (int done = 0; done < size; done += digestSize)
        {
            digest.BlockUpdate(diversifier, 0, diversifier.Length);
            digest.BlockUpdate(input, 0, input.Length);
            digest.DoFinal(hash, 0);
            for (int j = 1; j < bufferPosition; j++)
            {
                digest.BlockUpdate(hash, 0, hash.Length);
                digest.DoFinal(hash, 0);
            }
            System.Array.Copy(hash, 0, result, done, System.Math.Min(digestSize, size - done));
            // Each block of the input becomes (block + B + 1) mod 2^(8 * blockSize), B being the
            // hash repeated to the block size.
            for (int j = 0; j < blockSize; j++)
            {
                block[j] = hash[j % digestSize];
            }
            for (int offset = 0; offset < input.Length; offset += blockSize)
            {
                int carry = 1;
                for (int k = blockSize - 1; k >= 0; k--)
                {
                    int sum = input[offset + k] + block[k] + carry;
                    input[offset + k] = (byte)sum;
                    carry = sum >> 8;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The data repeated to a whole number of blocks (empty for empty data).
    /// </summary>
    private byte[] Repeat(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            return new byte[0];
        }
        byte[] result = new byte[blockSize * ((data.Length + blockSize - 1) / blockSize)];
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = data[i % data.Length];
        }
        return result;
    }

    private static byte[] Concat(byte[] first, byte[] second)
    {
        byte[] result = new byte[first.Length + second.Length];
        System.Array.Copy(first, 0, result, 0, first.Length);
        System.Array.Copy(second, 0, result, first.Length, second.Length);
        return result;
    }
}
