/*
 * GlyphInfo: one shaped glyph (index, advance, text, cluster) (moved unchanged out of cf.cs, which
 * is not compiled yet).
 */
/// <summary>
/// Stores a glyph index, its advance, its text and its cluster value; all are set once in the
/// constructor and never change.
/// </summary>
internal sealed class GlyphInfo
{
  private readonly int glyphIndex;
  private readonly float advance;
  private readonly string text;
  private readonly int cluster;

  public GlyphInfo(int glyphIndex, float advance, string text, int cluster)
  {
    this.glyphIndex = glyphIndex;
    this.advance = advance;
    this.text = text;
    this.cluster = cluster;
  }
}
