/// <summary>
/// Stores a resource kind, name and value, with count starting at 1 and index at 0. The font is
/// passed on to SetFont.
/// </summary>
internal sealed class NamedResource : cym
{
   private dah kind = default(dah);

   private int count = 1;

   private string name;

   private string value;

   private int index = 0;

   public NamedResource(dah resourceKind, string resourceName, string resourceValue, FontBase font)
   {
      kind = resourceKind;
      name = resourceName;
      value = resourceValue;
      SetFont(font);
   }

   private FontBase font;

   /// <summary>
   /// Keeps the font the resource is written with.
   /// </summary>
   private void SetFont(FontBase value)
   {
      font = value;
   }
}
