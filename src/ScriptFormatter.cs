/*
 * An equation proxy node flagged EquationNodeKind.LeftSubSuperscript that owns three Border objects,
 * each created with this node as its argument after the flags are set.
 */
using System;

internal sealed class ScriptFormatter : ProxyBase, ILeftSubSuperscriptNode, IEquationSink, IEquationContext
{
   private Border baseBorder = default(Border);

   private Border subscriptBorder = default(Border);

   private Border superscriptBorder = default(Border);

   internal EquationSet equations;

   internal ScriptFormatter(IEquationContext context)
      : base(context)
   {
      Flags = EquationNodeKind.LeftSubSuperscript;
      baseBorder = new Border(this);
      subscriptBorder = new Border(this);
      superscriptBorder = new Border(this);
   }

   internal override ProxyBase CreateFrom(IEquationContext context)
   {
      return new ScriptFormatter(context);
   }
}
