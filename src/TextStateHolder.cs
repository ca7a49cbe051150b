/*
 * TextStateHolder: the text state of an equation matrix node, bound to that node.
 */
internal sealed class TextStateHolder
{
	/// <summary>
	/// The node whose text state is held.
	/// </summary>
	internal readonly IEquationContext Owner;

	internal TextStateHolder(IEquationContext owner)
	{
		Owner = owner;
	}
}
