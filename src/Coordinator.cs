/*
 * Starts with Flags set to ColorScheme3.GroupCharacter and creates a Border that is passed this
 * instance.
 */
using System.Collections.Generic;

internal sealed class Coordinator : ProxyBase, INodeContainer, IEquationSink, IEquationContext
{
	private Dictionary<int, object> collection;
	private Border item;
	internal EquationSet view;

	internal Coordinator(IEquationContext context) : base(context)
	{
		Flags = ColorScheme3.GroupCharacter;
		item = new Border(this);
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new Coordinator(context);
	}
}
