/*
 * GraphicsStateTracker: the graphics state of an equation matrix node, bound to that node.
 */
internal sealed class GraphicsStateTracker
{
	/// <summary>
	/// The node whose graphics state is tracked.
	/// </summary>
	internal readonly IEquationContext Owner;

	internal GraphicsStateTracker(IEquationContext owner)
	{
		Owner = owner;
	}
}
