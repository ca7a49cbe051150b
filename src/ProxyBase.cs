using System;

/// <summary>
/// Forwarding node whose Flags start at their default value; subclasses implement CreateFrom to
/// build a proxy over another context.
/// </summary>
internal abstract class ProxyBase : ForwardingNode, IEquationSink, IEquationContext
{
    internal ProxyBase(IEquationContext c) : base(c)
    {
        this.Flags = default(ColorScheme3);
    }
    internal ColorScheme3 Flags;
    internal abstract ProxyBase CreateFrom(IEquationContext context);
}
