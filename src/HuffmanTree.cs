/*
 * Builds Huffman decode trees from arrays of code lengths through BuildTree. The static constructor
 * builds the two shared trees for Deflate's fixed code once per process, from the fixed
 * literal/length and distance code lengths.
 */
using System;

internal sealed partial class HuffmanTree
{
  private static int maxBits;
  private short[] tree;
  private static HuffmanTree literalTree;
  private static HuffmanTree distanceTree;

  static HuffmanTree()
  {
    // Fifteen bits is the longest code length Deflate allows.
    HuffmanTree.maxBits = 15;
    try
    {
      byte[] codeLengths = new byte[288];
      // Fills the 288 literal/length lengths: symbols 0–143 get 8 bits, 144–255 get 9, 256–279 get
      // 7, and 280–287 get 8.
      int index = 0;
      while (index < 144)
        codeLengths[index++] = 8;
      while (index < 256)
        codeLengths[index++] = 9;
      while (index < 280)
        codeLengths[index++] = 7;
      while (index < 288)
        codeLengths[index++] = 8;
      HuffmanTree.literalTree = new HuffmanTree(codeLengths);
      byte[] bits = new byte[32];
      // All 32 distance codes use the same 5-bit length.
      for (int i = 0; i < 32; ++i)
        bits[i] = 5;
      HuffmanTree.distanceTree = new HuffmanTree(bits);
    }
    catch (Exception ex)
    {
      // Because this runs in a type initializer, the wrapped exception surfaces as
      // TypeInitializationException on every later use of the type.
      throw new Exception(StringLookup.sfz(-1029284397), ex);
    }
  }

  public HuffmanTree(byte[] codeLengths) => this.BuildTree(codeLengths);

  /// <summary>The shared tree of the fixed literal/length code.</summary>
  internal static HuffmanTree StaticLiteralTree => HuffmanTree.literalTree;

  /// <summary>The shared tree of the fixed distance code.</summary>
  internal static HuffmanTree StaticDistanceTree => HuffmanTree.distanceTree;

  /// <summary>
  /// Builds the canonical code: tree[1..15] count the codes of each length, and from index 16 on
  /// the symbols follow ordered by code length and then by value.
  /// </summary>
  private void BuildTree(byte[] codeLengths)
  {
    this.tree = new short[16 + codeLengths.Length];
    foreach (byte length in codeLengths)
    {
      if (length > HuffmanTree.maxBits)
        throw new System.IO.InvalidDataException();
      ++this.tree[length];
    }
    int[] offsets = new int[16];
    for (int length = 1; length < 15; ++length)
      offsets[length + 1] = offsets[length] + this.tree[length];
    for (int symbol = 0; symbol < codeLengths.Length; ++symbol)
    {
      if (codeLengths[symbol] != 0)
        this.tree[16 + offsets[codeLengths[symbol]]++] = (short) symbol;
    }
  }

  /// <summary>
  /// Decodes the next symbol from the bits the reader holds, reading one bit of the code at a
  /// time. Returns -1 without using any bits when the reader does not yet hold the whole code.
  /// </summary>
  internal int GetNextSymbol(InflaterBitInput input)
  {
    int available = input.Load(HuffmanTree.maxBits);
    int symbol = this.Decode(input.Peek(), available, out int length);
    if (symbol >= 0)
      input.Skip(length);
    return symbol;
  }

  /// <summary>
  /// Decodes a symbol from the lowest of the available bits, next bit lowest; length tells how
  /// many bits it took. Returns -1 when more bits are needed.
  /// </summary>
  internal int Decode(uint bits, int available, out int length)
  {
    int code = 0, first = 0, index = 0;
    for (length = 1; length <= HuffmanTree.maxBits; ++length)
    {
      if (length > available)
        return -1;
      code |= (int) (bits >> (length - 1)) & 1;
      int count = this.tree[length];
      if (code - count < first)
        return this.tree[16 + index + (code - first)];
      index += count;
      first = (first + count) << 1;
      code <<= 1;
    }
    throw new System.IO.InvalidDataException();
  }
}
