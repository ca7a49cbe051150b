/*
 * SHA-1 digest state: the four round constants, the five chaining words, and an 80-word message
 * schedule with its fill offset.
 */
#pragma warning disable CS1591

internal sealed class Sha1Engine : BlockDigest
{
    private readonly uint y1;
    private readonly uint y2;
    private readonly uint y3;
    private readonly uint y4;
    private readonly int stageLength;
    private uint h1;
    private uint h2;
    private uint h3;
    private uint h4;
    private uint h5;
    private int wordOffset;
    private uint[] words = new uint[80];
    internal Sha1Engine()
    {
        this.y1 = 0x5a827999;
        this.y2 = 0x6ed9eba1;
        this.y3 = 0x8f1bbcdc;
        this.y4 = 0xca62c1d6;
        // Each of the four constants covers one stage of 80 / 4 = 20 steps. Setup finishes in
        // Reset.
        this.stageLength = 80 / 4;
        this.Reset();
    }
    internal Sha1Engine(Sha1Engine t) : base(t)
    {
        this.y1 = t.y1;
        this.y2 = t.y2;
        this.y3 = t.y3;
        this.y4 = t.y4;
        this.stageLength = t.stageLength;
        this.h1 = t.h1;
        this.h2 = t.h2;
        this.h3 = t.h3;
        this.h4 = t.h4;
        this.h5 = t.h5;
        // The copy owns its own schedule array, which Array.Copy fills, so the two engines can go
        // on hashing independently.
        System.Array.Copy(t.words, 0, this.words, 0, t.words.Length);
        this.wordOffset = t.wordOffset;
    }

    internal override string GetAlgorithmName()
    {
        return "SHA-1";
    }

    internal override int GetDigestSize()
    {
        return 20;
    }

    /// <summary>
    /// Takes one big-endian 32-bit word; a full block of sixteen is compressed at once.
    /// </summary>
    internal override void Absorb(byte[] input, int offset)
    {
        this.words[this.wordOffset++] = (uint)(input[offset] << 24 | input[offset + 1] << 16 | input[offset + 2] << 8 | input[offset + 3]);
        if (this.wordOffset == 16)
        {
            this.Finish();
        }
    }

    /// <summary>
    /// Puts the message length in bits, big-endian, into words 14 and 15 of the final block.
    /// </summary>
    internal override void AbsorbLength(long length)
    {
        if (this.wordOffset > 14)
        {
            this.Finish();
        }
        this.words[14] = (uint)((ulong)length >> 32);
        this.words[15] = (uint)length;
    }

    /// <summary>
    /// The SHA-1 compression (FIPS 180-4): the schedule is expanded to 80 words, then four stages
    /// of stageLength steps each use their own function and constant.
    /// </summary>
    internal override void Finish()
    {
        for (int i = 16; i < 80; i++)
        {
            uint x = this.words[i - 3] ^ this.words[i - 8] ^ this.words[i - 14] ^ this.words[i - 16];
            this.words[i] = x << 1 | x >> 31;
        }
        uint a = this.h1, b = this.h2, c = this.h3, d = this.h4, e = this.h5;
        for (int i = 0; i < 80; i++)
        {
            int stage = i / this.stageLength;
            uint f = stage == 0 ? (b & c) | (~b & d) : stage == 2 ? (b & c) | (b & d) | (c & d) : b ^ c ^ d;
            uint k = stage == 0 ? this.y1 : stage == 1 ? this.y2 : stage == 2 ? this.y3 : this.y4;
            uint t = (a << 5 | a >> 27) + f + e + k + this.words[i];
            e = d;
            d = c;
            c = b << 30 | b >> 2;
            b = a;
            a = t;
        }
        this.h1 += a;
        this.h2 += b;
        this.h3 += c;
        this.h4 += d;
        this.h5 += e;
        this.wordOffset = 0;
        System.Array.Clear(this.words, 0, 16);
    }

    /// <summary>
    /// Pads, writes the 20-byte result at offset and resets for a new message.
    /// </summary>
    public override int Process(byte[] output, int offset)
    {
        this.FinishMessage();
        uint[] state = { this.h1, this.h2, this.h3, this.h4, this.h5 };
        for (int i = 0; i < 5; i++)
        {
            output[offset + i * 4] = (byte)(state[i] >> 24);
            output[offset + i * 4 + 1] = (byte)(state[i] >> 16);
            output[offset + i * 4 + 2] = (byte)(state[i] >> 8);
            output[offset + i * 4 + 3] = (byte)state[i];
        }
        this.Reset();
        return 20;
    }

    internal override void Reset()
    {
        base.Reset();
        this.h1 = 0x67452301;
        this.h2 = 0xefcdab89;
        this.h3 = 0x98badcfe;
        this.h4 = 0x10325476;
        this.h5 = 0xc3d2e1f0;
        this.wordOffset = 0;
        System.Array.Clear(this.words, 0, this.words.Length);
    }
}
