/*
 * Equation session built over a context; its constructor sets Flags to ColorScheme3.Limit and
 * creates two Border objects owned by this session.
 */
using System;

internal sealed class Session3 : ProxyBase, afv, IEquationSink, IEquationContext
{
	internal Session3(IEquationContext context)
		: base(context)
	{
		this.Flags = ColorScheme3.Limit;
		this.leading = new Border(this);
		this.trailing = new Border(this);
	}

	private biw state;

	private Border leading;

	private Border trailing;

	internal EquationSet channel;

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new Session3(context);
	}
}
