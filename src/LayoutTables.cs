/*
 * Groups private layout data. Three normalized-string keys are built once from StringLookup. A
 * ColumnSet snapshot holds a scale, a node-to-index map, a column count, content items and an
 * enabled flag. A comparer treats nodes as equal only when they are the same object, and small
 * value structs describe content boxes, font metrics and weighted cell positions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class LayoutTables
{
  /// <summary>
  /// These keys are created once, when the type is first used, and shared by all callers.
  /// </summary>
  private static readonly NormalizedString firstKey = new NormalizedString(StringLookup.sfz(-1029332606));
  private static readonly NormalizedString secondKey = new NormalizedString(StringLookup.sfz(-1029432553));
  private static readonly NormalizedString thirdKey = new NormalizedString(StringLookup.sfz(-1029429632));

  /// <summary>
  /// The engine's PDF cut down to the requested pages (one-based page numbers, in the order
  /// given; numbers past the last page are skipped), as the remote convert of protected content
  /// returns it. The page height and margins are those the request asked for; the pages keep
  /// the size the engine gave them.
  /// </summary>
  internal static byte[] ExtractPages(byte[] pdf, double pageHeight, double marginTop, double marginBottom, List<int> pages)
  {
    DocumentEngine source = new DocumentEngine(null, DefaultValues.SdkPro);
    source.LoadFromStreamBytes(new System.IO.MemoryStream(pdf));
    DocumentEngine result = new DocumentEngine(null, DefaultValues.SdkPro);
    foreach (int number in pages)
    {
      if (number >= 1 && number <= source.GetPageCount())
        result.InsertPage(result.GetPageCount(), source.GetPage(number - 1));
    }
    return result.ToBytes();
  }

  private sealed class ColumnSet
  {
    private readonly double scale;
    /// <summary>
    /// The caller's dictionary is stored by reference, so later changes the caller makes to it are
    /// seen through this field.
    /// </summary>
    private readonly Dictionary<NodeValue, int> nodeIndices;
    private readonly int columnCount;
    private readonly List<LayoutTables.ContentItem> items;
    private readonly bool enabled;

    internal ColumnSet(
      double scale,
      Dictionary<NodeValue, int> nodeIndices,
      int columnCount,
      List<LayoutTables.ContentItem> items,
      bool enabled)
    {
      this.scale = scale;
      this.nodeIndices = nodeIndices;
      this.columnCount = columnCount;
      this.items = items;
      this.enabled = enabled;
    }

    private static readonly double[] weights = new double[] { 0.8, -0.2 };

    [Serializable]
    internal sealed class ColumnSorter
    {
      /// <summary>
      /// Starts null until some code assigns it; Instance is the single shared object of this type.
      /// </summary>
      public static System.Comparison<KeyValuePair<int[], string>> Comparison;
      public static readonly LayoutTables.ColumnSet.ColumnSorter Instance = new LayoutTables.ColumnSet.ColumnSorter();
    }

    internal sealed class ColumnData
    {
      public byte[] Data;
      public PropertyBag Fragment;
    }
  }

  /// <summary>
  /// Identity comparison: Equals uses reference equality, and RuntimeHelpers.GetHashCode ignores
  /// any overridden GetHashCode. Two distinct but equal-looking nodes are therefore separate keys,
  /// and a node changed after insertion is still found. Two nulls compare equal, and null hashes to
  /// 0.
  /// </summary>
  private sealed class ReferenceComparer : IEqualityComparer<NodeValue>
  {
    public bool Equals(NodeValue x, NodeValue y) => x == y;

    public int GetHashCode(NodeValue value) => RuntimeHelpers.GetHashCode(value);
  }

  /// <summary>
  /// Values are fixed explicitly at 0, 1 and 2, so casting from stored integers stays stable if
  /// members are reordered.
  /// </summary>
  private enum ContentKind : int
  {
    Text = 0,
    Image = 1,
    Path = 2,
  }

  /// <summary>
  /// Being a struct, an item read from a List is a copy, so changing one in place needs a read,
  /// modify and write back.
  /// </summary>
  private struct ContentItem
  {
    public LayoutTables.ContentKind Kind;
    public double Left;
    public double Top;
    public double Width;
    public double Height;
  }

  private struct Metrics
  {
    public double Ascent;
    public double Descent;
    public double LineGap;
    public double XHeight;
    public double CapHeight;
    public double Leading;
  }

  /// <summary>
  /// Row and column locate a cell, and Weight gives its relative share.
  /// </summary>
  internal struct CellSize
  {
    public int Row;
    public int Column;
    public double Weight;
  }
}
