/*
 * An equation proxy node flagged ColorScheme3.NArray that owns three Border objects. Each Border
 * is created with this node as its argument, once the base constructor and the flags are set.
 */
using System.Collections.Generic;
using System;

internal sealed class TextStyleHost : ProxyBase, dfg, IEquationSink, IEquationContext
{
   private Border firstBorder = default(Border);

   private Border secondBorder = default(Border);

   private Border thirdBorder = default(Border);

   private Dictionary<int, object> properties;
   internal EquationSet formatState;

   internal TextStyleHost(IEquationContext context)
      : base(context)
   {
      Flags = ColorScheme3.NArray;
      firstBorder = new Border(this);
      secondBorder = new Border(this);
      thirdBorder = new Border(this);
   }

   internal override ProxyBase CreateFrom(IEquationContext context)
   {
      return new TextStyleHost(context);
   }
}
