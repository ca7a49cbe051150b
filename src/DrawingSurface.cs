/*
 * Abstract base for drawing surfaces. Subclasses report a size and a set of font metrics as
 * integers, and draw glyph data or a run at an integer position within a width and height. They
 * also expose a matrix and positions as float arrays and answer a three-argument measuring test.
 */
using System;
using System.Runtime.CompilerServices;

internal abstract class DrawingSurface : DrawingPrimitive
{
  public abstract int Size();

  /// <summary>
  /// SpecialName only sets a metadata flag; these remain ordinary abstract methods, called with
  /// parentheses.
  /// </summary>
  [SpecialName]
  public abstract int Ascent();

  [SpecialName]
  public abstract int Descent();

  [SpecialName]
  public abstract int LineGap();

  [SpecialName]
  public abstract int Flags();

  [SpecialName]
  public abstract int Variant();

  [SpecialName]
  public abstract int StyleCode();

  [SpecialName]
  public abstract int Weight();

  [SpecialName]
  public abstract int Tracking();

  [SpecialName]
  public abstract int Baseline();

  /// <summary>
  /// DrawGlyphs and DrawRun share one signature, so overriding code tells them apart only by name.
  /// </summary>
  public abstract void DrawGlyphs(
    object data,
    int start,
    int count,
    int style,
    object glyphs,
    int x,
    int y,
    object context,
    int width,
    int height);

  public abstract void DrawRun(
    object data,
    int start,
    int count,
    int style,
    object glyphs,
    int x,
    int y,
    object context,
    int width,
    int height);

  public abstract float[] GetMatrix();

  public abstract float[] GetPositions();

  public abstract bool TryMeasure(int first, int second, int third);

  /// <summary>
  /// The kind of this filter; 0 is looked for in the component-transform choice.
  /// </summary>
  public abstract int GetFilterKind();

  /// <summary>
  /// The option table of the filters: one row with the option name first.
  /// </summary>
  internal static string[][] GetOptionTable()
  {
    return names;
  }

  /// <summary>
  /// One row of three strings looked up through StringLookup, followed by a null entry that any
  /// reader of the row must handle.
  /// </summary>
  private static readonly string[][] names = new string[1][]
  {
    new string[4]
    {
      StringLookup.sfz(-1029237657),
      StringLookup.sfz(-1029237868),
      StringLookup.sfz(-1029237797),
       null
    }
  };
}
