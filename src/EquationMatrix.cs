/*
 * A proxy over an equation context that also serves as render target and equation sink. It owns a
 * graphics state tracker, a text state holder, an object cache keyed by integer and a list of
 * pending drawing commands.
 */
using System;
using System.Collections.Generic;

using SkiaSharp;

#region RenderContext
internal sealed class EquationMatrix : ProxyBase, IRenderTarget, IEquationSink, IEquationContext
{
	#region private variables
	internal GraphicsStateTracker stateTracker;

	internal TextStateHolder textState;

	private System.Collections.Generic.Dictionary<int, object> objectCache;

	private System.Collections.Generic.List<DrawingCommand> pendingCommands;

	internal EquationSet pageInfo;
	#endregion private variables

	#region ctors
	internal EquationMatrix(IEquationContext context)
		: base(context)
	{
		Flags = EquationNodeKind.Matrix;
		objectCache = new Dictionary<int, object>();
		// Both helpers receive this instance while it is still being built, before pendingCommands
		// has been created.
		stateTracker = new GraphicsStateTracker(this);
		textState = new TextStateHolder(this);
		pendingCommands = new List<DrawingCommand>();
	}
	#endregion ctors

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new EquationMatrix(context);
	}
}
#endregion RenderContext class
