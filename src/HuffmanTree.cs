/*
 * Builds Huffman decode trees from arrays of code lengths through emj. The static constructor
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
        codeLengths[index++] = (byte) 8;
      while (index < 256)
        codeLengths[index++] = (byte) 9;
      while (index < 280)
        codeLengths[index++] = (byte) 7;
      while (index < 288)
        codeLengths[index++] = (byte) 8;
      HuffmanTree.literalTree = new HuffmanTree(codeLengths);
      byte[] bits = new byte[32];
      // All 32 distance codes use the same 5-bit length.
      for (int i = 0; i < 32; ++i)
        bits[i] = (byte) 5;
      HuffmanTree.distanceTree = new HuffmanTree(bits);
    }
    catch (Exception ex)
    {
      // Because this runs in a type initializer, the wrapped exception surfaces as
      // TypeInitializationException on every later use of the type.
      throw new Exception(StringLookup.sfz(-1029284397), ex);
    }
  }

  public HuffmanTree(byte[] codeLengths) => this.emj(codeLengths);
}
