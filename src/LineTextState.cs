/*
 * LineTextState (moved unchanged out of cf.cs, which is not compiled yet).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

/// <summary>
/// Holds one piece of text taken from a line source at a given index; widthScale starts at 0 and
/// the other members start unset.
/// </summary>
internal sealed class LineTextState
{
  private int index;
  private LineTextSource source;
  private string text;
  private BrushBase node;
  private ColorFill fill;
  private FontBase font;
  private LayoutData data;
  internal float widthScale = 0.0f;

  internal LineTextState(LineTextSource source, int index, string text)
  {
    this.source = source;
    this.index = index;
    this.text = text;
  }
}
