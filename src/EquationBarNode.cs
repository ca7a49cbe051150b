/*
 * Proxy host for equations flagged EquationNodeKind.Bar; it holds a Border bound to itself, an
 * int-keyed object cache and an EquationSet container.
 */
using System.Collections.Generic;

internal sealed class EquationBarNode : ProxyBase, IBarElement, IEquationSink, IEquationContext
{
	private Border border;

	private Dictionary<int, object> cache;

	internal EquationSet Container;

	internal EquationBarNode(IEquationContext context)
		: base(context)
	{
		Flags = EquationNodeKind.Bar;
		border = new Border(this);
		cache = new Dictionary<int, object>();
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new EquationBarNode(context);
	}
}
