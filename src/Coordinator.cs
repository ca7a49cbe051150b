/*
 * Starts with Flags set to EquationNodeKind.GroupCharacter and creates a Border that is passed this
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
		Flags = EquationNodeKind.GroupCharacter;
		item = new Border(this);
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new Coordinator(context);
	}
}
