/*
 * A container flagged BorderBox in its constructor, which then creates a Border tied to itself,
 * plus a header EquationSet.
 */
using System.Collections.Generic;

internal sealed class BorderedContainer : ProxyBase, IBorderBoxElement, IEquationSink, IEquationContext
{
	private Border border;

	internal EquationSet header;

	private Dictionary<int, object> properties;

	internal BorderedContainer(IEquationContext context)
		: base(context)
	{
		Flags = EquationNodeKind.BorderBox;
		border = new Border(this);
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new BorderedContainer(context);
	}
}
