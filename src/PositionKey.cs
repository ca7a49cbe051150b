/// <summary>
/// Describes a positioning value for a pair of glyphs, optionally with glyph classes. Hashing and
/// equality use only the two glyph numbers, so keys that differ only in offset or classes are equal
/// and one replaces the other in a dictionary. Because ushort.GetHashCode returns the value itself,
/// the pair (5, 7) hashes to (391 + 5) * 23 + 7 = 9115.
/// </summary>
internal sealed class PositionKey
{
   private ushort firstGlyph;

   private ushort secondGlyph;

   private short offset;

   private ushort[] classes = null;

   public PositionKey(ushort first, ushort second, short value)
   {
      firstGlyph = first;
      secondGlyph = second;
      offset = value;
   }

   public PositionKey(ushort first, ushort second, short value, ushort[] glyphClasses)
      : this(first, second, value)
   {
      classes = glyphClasses;
   }

   public override int GetHashCode() => (391 + firstGlyph.GetHashCode()) * 23 + secondGlyph.GetHashCode();

   public override bool Equals(object obj)
   {
      PositionKey other = null;
      var candidate = obj as PositionKey;
      other = candidate;
      return other != null && firstGlyph == other.firstGlyph && secondGlyph == other.secondGlyph;
   }
}
