/*
 * FormulaEngine: the formula engine of an equation host (EquationHost, DocumentHost), bound to the
 * host that creates it.
 */
internal sealed class FormulaEngine
{
	/// <summary>
	/// The host the engine works for.
	/// </summary>
	internal readonly IEquationContext Host;

	internal FormulaEngine(IEquationContext host)
	{
		Host = host;
	}
}
