/*
 * EquationLayout: how an equation node lays out its argument slots: the node's kind and its
 * slots in drawing order (for a radical the base, then the degree).
 */
/// <summary>
/// The kind and ordered argument slots of an equation node.
/// </summary>
internal sealed class EquationLayout
{
	internal readonly EquationNodeKind Kind;

	internal readonly Border[] Slots;

	internal EquationLayout(EquationNodeKind kind, params Border[] slots)
	{
		Kind = kind;
		Slots = slots;
	}
}
