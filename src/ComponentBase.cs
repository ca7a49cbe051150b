/*
 * An abstract component that forwards its font, and optionally a layout node or bounds, to the dlq
 * base constructor. Each instance starts with an empty ContentGraphics list and a default
 * content stream.
 */
using System.Collections.Generic;

internal abstract class ComponentBase : dlq
{
   private FormXObject content = default(FormXObject);

   private List<ContentGraphics> layoutEngines = new List<ContentGraphics>();

   public ComponentBase()
   {
   }

   public ComponentBase(FontBase font)
      : base(font)
   {
   }

   public ComponentBase(FontBase font, BrushBase node)
      : base(font, node)
   {
   }

   public ComponentBase(FontBase font, Rect bounds)
      : base(font, bounds)
   {
   }
}
