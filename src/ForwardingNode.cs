/// <summary>
/// Base for equation contexts that hold another IEquationContext in Inner.
/// </summary>
internal abstract class ForwardingNode : IEquationContext
{
	internal ForwardingNode(IEquationContext inner)
	{
		Inner = inner;
	}

	/// <summary>
	/// The wrapped context.
	/// </summary>
	internal IEquationContext Inner;
}
