/*
 * Keeps a list of Spacing entries that the constructor creates empty.
 */
using System.Collections.Generic;

internal sealed class ZoneCollection
{
   private readonly List<Spacing> spacings = default(List<Spacing>);
   public ZoneCollection()
   {
      spacings = new List<Spacing>();
   }
}
