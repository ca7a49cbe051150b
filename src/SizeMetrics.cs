using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

/// <summary>
/// Reads the matrix's width and height once at construction; the offsets start at 0.
/// </summary>
internal sealed class SizeMetrics
{
  private int offsetX;
  private int offsetY;
  private int width;
  private int height;
  private BitMatrix matrix;

  internal SizeMetrics(BitMatrix matrix)
  {
    this.matrix = matrix;
    this.height = matrix.GetHeight();
    this.width = matrix.GetWidth();
  }
}
