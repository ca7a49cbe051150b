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
        // __n2c50d4af294e0a14ffe4f494.
        this.stageLength = 80 / 4;
        this.__n2c50d4af294e0a14ffe4f494();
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
}
