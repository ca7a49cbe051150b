/*
 * A Data Matrix (ECC 200, ISO/IEC 16022) symbol: the text is encoded (ASCII encodation with digit
 * pairs, or Base 256), the smallest square symbol size that holds it is chosen, the codewords are
 * padded and given their Reed-Solomon error correction, and the modules are placed in Grid (1 dark,
 * 0 light, row 0 at the top, finder patterns included). Drawing fills one rectangle per dark
 * module, scaleX by scaleY points at every stepX, stepY points, from the given top-left point.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class DataMatrixBarcode : PaintableBase
{
  /// <summary>
  /// Two-dimensional byte grid, exposed internally.
  /// </summary>
  internal byte[,] Grid;
  
  private DataMatrixSymbolSize[] tables;
  
  private DataMatrixSymbolSize currentTable;
  
  private int[] rowOffsets;
  
  private int[] columnOffsets;
  
  private int length;
  
  private EncodingScheme encoding;
  
  private ReedSolomonEncoder colorSpace;
  
  private byte[] data;
  
  /// <summary>
  /// The x and y scale and step values all default to 1.
  /// </summary>
  private int scaleX = 1;
  
  private int scaleY = 1;
  
  private int stepX = 1;
  
  private int stepY = 1;
  
  private bool initialized;
  
  public DataMatrixBarcode()
  {
    this.BuildSymbolSizes();
  }
  
  /// <summary>
  /// Chains to the default constructor so BuildSymbolSizes runs before the source string is passed to Encode.
  /// </summary>
  public DataMatrixBarcode(string source) : this()
  {
    this.Encode(source);
  }

  /// <summary>
  /// Builds the table of the square ECC 200 symbol sizes (size, data region size, data and
  /// error-correction codewords, blocks) and the Reed-Solomon coder.
  /// </summary>
  private void BuildSymbolSizes()
  {
    int[] sizes = { 10, 8, 3, 5, 1, 12, 10, 5, 7, 1, 14, 12, 8, 10, 1, 16, 14, 12, 12, 1, 18, 16, 18, 14, 1, 20, 18, 22, 18, 1,
      22, 20, 30, 20, 1, 24, 22, 36, 24, 1, 26, 24, 44, 28, 1, 32, 14, 62, 36, 1, 36, 16, 86, 42, 1, 40, 18, 114, 48, 1,
      44, 20, 144, 56, 1, 48, 22, 174, 68, 1, 52, 24, 204, 84, 2, 64, 14, 280, 112, 2, 72, 16, 368, 144, 4, 80, 18, 456, 192, 4,
      88, 20, 576, 224, 4, 96, 22, 696, 272, 4, 104, 24, 816, 336, 6, 120, 18, 1050, 408, 6, 132, 20, 1304, 496, 8, 144, 22, 1558, 620, 10 };
    tables = new DataMatrixSymbolSize[sizes.Length / 5];
    for (int i = 0; i < tables.Length; i++)
    {
      tables[i] = new DataMatrixSymbolSize(sizes[5 * i], sizes[5 * i], sizes[5 * i + 1], sizes[5 * i + 1], sizes[5 * i + 2], sizes[5 * i + 3], sizes[5 * i + 4]);
    }
    colorSpace = new ReedSolomonEncoder();
  }

  /// <summary>
  /// Encodes the text (its ISO 8859-1 bytes) and lays out the symbol in Grid.
  /// </summary>
  private void Encode(string source)
  {
    data = Encoding.GetEncoding(28591).GetBytes(source);
    List<byte> codewords = new List<byte>();
    if (encoding == EncodingScheme.Base256)
    {
      // Latch, length field and bytes; the field is randomised with the 255-state algorithm.
      codewords.Add(231);
      if (data.Length > 249)
      {
        codewords.Add((byte)(data.Length / 250 + 249));
      }
      codewords.Add((byte)(data.Length > 249 ? data.Length % 250 : data.Length));
      codewords.AddRange(data);
      for (int i = 1; i < codewords.Count; i++)
      {
        int value = codewords[i] + 149 * (i + 1) % 255 + 1;
        codewords[i] = (byte)(value <= 255 ? value : value - 256);
      }
    }
    else
    {
      for (int i = 0; i < data.Length; i++)
      {
        if (encoding != EncodingScheme.ASCII && i + 1 < data.Length && data[i] >= '0' && data[i] <= '9' && data[i + 1] >= '0' && data[i + 1] <= '9')
        {
          codewords.Add((byte)(130 + (data[i] - '0') * 10 + data[i + 1] - '0'));
          i++;
        }
        else if (data[i] > 127)
        {
          // Upper shift.
          codewords.Add(235);
          codewords.Add((byte)(data[i] - 127));
        }
        else
        {
          codewords.Add((byte)(data[i] + 1));
        }
      }
    }
    length = codewords.Count;
    currentTable = Array.Find(tables, t => t.DataCodewords >= length);
    if (currentTable == null)
    {
      throw new ArgumentException("The text does not fit in the largest Data Matrix symbol.", nameof(source));
    }
    byte[] all = new byte[currentTable.DataCodewords + currentTable.EccCodewords];
    codewords.CopyTo(all);
    for (int i = length; i < currentTable.DataCodewords; i++)
    {
      // The first pad is 129, the others are randomised with the 253-state algorithm.
      int pad = 129 + 149 * (i + 1) % 253 + 1;
      all[i] = (byte)(i == length ? 129 : pad <= 254 ? pad : pad - 254);
    }
    colorSpace.Encode(all, currentTable.DataCodewords, currentTable.EccCodewords, currentTable.Blocks);
    Place(all);
    initialized = true;
  }

  /// <summary>
  /// Places the codewords' bits in the mapping matrix (ISO/IEC 16022, annex F) and copies it into
  /// the data regions of Grid, between the finder patterns.
  /// </summary>
  private void Place(byte[] codewords)
  {
    DataMatrixSymbolSize t = currentTable;
    int nrow = t.Rows / (t.RegionRows + 2) * t.RegionRows, ncol = t.Columns / (t.RegionColumns + 2) * t.RegionColumns;
    // Each entry is codeword * 8 + bit + 1 (bit 0 the most significant); 0 is unset, -1 dark.
    int[] place = new int[nrow * ncol];
    void Module(int row, int col, int codeword, int bit)
    {
      if (row < 0)
      {
        row += nrow;
        col += 4 - (nrow + 4) % 8;
      }
      if (col < 0)
      {
        col += ncol;
        row += 4 - (ncol + 4) % 8;
      }
      place[row * ncol + col] = codeword * 8 + bit + 1;
    }
    void Utah(int row, int col, int codeword)
    {
      int[] rows = { -2, -2, -1, -1, -1, 0, 0, 0 }, cols = { -2, -1, -2, -1, 0, -2, -1, 0 };
      for (int bit = 0; bit < 8; bit++)
      {
        Module(row + rows[bit], col + cols[bit], codeword, bit);
      }
    }
    // A corner's eight (row, column) pairs; a negative one counts from the end.
    void Corner(int codeword, params int[] at)
    {
      for (int bit = 0; bit < 8; bit++)
      {
        Module(at[2 * bit] < 0 ? nrow + at[2 * bit] : at[2 * bit], at[2 * bit + 1] < 0 ? ncol + at[2 * bit + 1] : at[2 * bit + 1], codeword, bit);
      }
    }
    int next = 0, r = 4, c = 0;
    do
    {
      if (r == nrow && c == 0)
      {
        Corner(next++, -1, 0, -1, 1, -1, 2, 0, -2, 0, -1, 1, -1, 2, -1, 3, -1);
      }
      if (r == nrow - 2 && c == 0 && ncol % 4 != 0)
      {
        Corner(next++, -3, 0, -2, 0, -1, 0, 0, -4, 0, -3, 0, -2, 0, -1, 1, -1);
      }
      if (r == nrow - 2 && c == 0 && ncol % 8 == 4)
      {
        Corner(next++, -3, 0, -2, 0, -1, 0, 0, -2, 0, -1, 1, -1, 2, -1, 3, -1);
      }
      if (r == nrow + 4 && c == 2 && ncol % 8 == 0)
      {
        Corner(next++, -1, 0, -1, -1, 0, -3, 0, -2, 0, -1, 1, -3, 1, -2, 1, -1);
      }
      do
      {
        if (r < nrow && c >= 0 && place[r * ncol + c] == 0)
        {
          Utah(r, c, next++);
        }
        r -= 2;
        c += 2;
      }
      while (r >= 0 && c < ncol);
      r += 1;
      c += 3;
      do
      {
        if (r >= 0 && c < ncol && place[r * ncol + c] == 0)
        {
          Utah(r, c, next++);
        }
        r += 2;
        c -= 2;
      }
      while (r < nrow && c >= 0);
      r += 3;
      c += 1;
    }
    while (r < nrow || c < ncol);
    if (place[nrow * ncol - 1] == 0)
    {
      place[nrow * ncol - 1] = place[nrow * ncol - ncol - 2] = -1;
    }
    // Finder patterns: each region's left column and bottom row dark, its top row and right
    // column alternating.
    Grid = new byte[t.Rows, t.Columns];
    for (int y = 0; y < t.Rows; y++)
    {
      for (int x = 0; x < t.Columns; x++)
      {
        int ry = y % (t.RegionRows + 2), rx = x % (t.RegionColumns + 2);
        Grid[y, x] = (byte)(rx == 0 || ry == t.RegionRows + 1 || (ry == 0 && rx % 2 == 0) || (rx == t.RegionColumns + 1 && ry % 2 == 1) ? 1 : 0);
      }
    }
    rowOffsets = new int[nrow];
    columnOffsets = new int[ncol];
    for (int i = 0; i < nrow; i++)
    {
      rowOffsets[i] = i + 1 + 2 * (i / t.RegionRows);
    }
    for (int i = 0; i < ncol; i++)
    {
      columnOffsets[i] = i + 1 + 2 * (i / t.RegionColumns);
    }
    for (int i = 0; i < place.Length; i++)
    {
      int v = place[i] - 1;
      Grid[rowOffsets[i / ncol], columnOffsets[i % ncol]] = (byte)(v == -2 || (v >= 0 && (codewords[v >> 3] & (0x80 >> (v & 7))) != 0) ? 1 : 0);
    }
  }

  /// <summary>
  /// The operators that fill the dark modules with the symbol's top-left corner at the point
  /// (coordinates with y down).
  /// </summary>
  private string Operators(FloatPoint point)
  {
    StringBuilder ops = new StringBuilder(ImageRenderer.Rgb(GetColor())).Append(" rg\n");
    for (int y = 0; initialized && y < Grid.GetLength(0); y++)
    {
      for (int x = 0; x < Grid.GetLength(1); x++)
      {
        if (Grid[y, x] != 0)
        {
          ops.Append(ImageRenderer.Numbers(point.GetX() + x * stepX, point.GetY() + y * stepY, scaleX, scaleY)).Append(" re\n");
        }
      }
    }
    return ops.Append("f\n").ToString();
  }

  public override void Draw(ContentGraphics engine)
  {
    Draw(engine, GetLocation());
  }

  public override void Draw(ContentGraphics engine, FloatPoint point)
  {
    engine.AppendContent(Operators(point));
  }

  public override void Draw(DocumentRenderer renderer)
  {
    Draw(renderer, GetLocation());
  }

  /// <summary>
  /// Draws on a page of the engine with the point in points from the page's top-left corner;
  /// nothing is drawn on a renderer that is not one.
  /// </summary>
  public override void Draw(DocumentRenderer renderer, FloatPoint point)
  {
    PageContent page = (renderer as ViewHost)?.Page;
    page?.AppendContent("q 1 0 0 -1 0 " + WriterState.Number(page.Size.GetHeight()) + " cm\n" + Operators(point) + "Q\n");
  }
}
