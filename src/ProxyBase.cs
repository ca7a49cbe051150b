using System;

/// <summary>
/// Forwarding node whose Flags start at their default value; subclasses implement CreateFrom to
/// build a proxy over another context.
/// </summary>
internal abstract class ProxyBase : ForwardingNode, IEquationSink, IEquationContext
{
    internal ProxyBase(IEquationContext c) : base(c)
    {
        this.Flags = default(EquationNodeKind);
    }
    internal EquationNodeKind Flags;
    internal abstract ProxyBase CreateFrom(IEquationContext context);
}
