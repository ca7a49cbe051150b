/*
 * An equation proxy node flagged EquationNodeKind.NArray that owns three Border objects. Each Border
 * is created with this node as its argument, once the base constructor and the flags are set.
 */
using System.Collections.Generic;
using System;

internal sealed class TextStyleHost : ProxyBase, INaryNode, IEquationSink, IEquationContext
{
   private Border firstBorder = default(Border);

   private Border secondBorder = default(Border);

   private Border thirdBorder = default(Border);

   private Dictionary<int, object> properties;
   internal EquationSet formatState;

   internal TextStyleHost(IEquationContext context)
      : base(context)
   {
      Flags = EquationNodeKind.NArray;
      firstBorder = new Border(this);
      secondBorder = new Border(this);
      thirdBorder = new Border(this);
   }

   internal override ProxyBase CreateFrom(IEquationContext context)
   {
      return new TextStyleHost(context);
   }
}
