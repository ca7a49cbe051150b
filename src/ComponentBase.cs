/*
 * An abstract component that forwards its font, and optionally a layout node or bounds, to the dlq
 * base constructor. Each instance starts with an empty TextLayoutEngine2 list and a default
 * content stream.
 */
using System.Collections.Generic;

internal abstract class ComponentBase : dlq
{
   private ContentStream3 content = default(ContentStream3);

   private List<TextLayoutEngine2> layoutEngines = new List<TextLayoutEngine2>();

   public ComponentBase()
   {
   }

   public ComponentBase(FontBase font)
      : base(font)
   {
   }

   public ComponentBase(FontBase font, LayoutNode node)
      : base(font, node)
   {
   }

   public ComponentBase(FontBase font, Rect bounds)
      : base(font, bounds)
   {
   }
}
