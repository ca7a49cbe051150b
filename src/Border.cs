/*
 * Border: one argument slot of an equation node (base, degree, sub- or superscript, limit ...),
 * created by the node with itself as owner.
 */
internal sealed class Border
{
	/// <summary>
	/// The node this slot belongs to.
	/// </summary>
	internal readonly IEquationContext Owner;

	internal Border(IEquationContext owner)
	{
		Owner = owner;
	}
}
