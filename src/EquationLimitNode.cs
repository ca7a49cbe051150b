/*
 * Equation session built over a context; its constructor sets Flags to EquationNodeKind.Limit and
 * creates two Border objects owned by this session.
 */
using System;

internal sealed class EquationLimitNode : ProxyBase, ILimitElement, IEquationSink, IEquationContext
{
	internal EquationLimitNode(IEquationContext context)
		: base(context)
	{
		this.Flags = EquationNodeKind.Limit;
		this.leading = new Border(this);
		this.trailing = new Border(this);
	}

	private biw state;

	private Border leading;

	private Border trailing;

	internal EquationSet channel;

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new EquationLimitNode(context);
	}
}
