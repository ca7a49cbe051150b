/*
 * A proxy panel over an equation context: the constructor forwards the context to the base, sets
 * Flags to EquationNodeKind.Accent and creates a Border bound to this panel.
 */
using System;
using System.Collections.Generic;

internal sealed class AccentPanel : ProxyBase, IHost, IEquationSink, IEquationContext
{
  private Border border;
  private Dictionary<int, object> cache;
  internal EquationSet surface;

  internal AccentPanel(IEquationContext context)
    : base(context)
  {
    this.Flags = EquationNodeKind.Accent;
    this.border = new Border(this);
  }

  internal override ProxyBase CreateFrom(IEquationContext context)
  {
    return new AccentPanel(context);
  }
}
