/*
 * Plain mutable record of a rectangle, a label and a position; Index starts at -1 rather than 0.
 */
using System;

internal sealed class PendingItem
{
  public Rect Item;
  public string Label;
  public float X;
  public float Y;
  public int Index = -1;
}
