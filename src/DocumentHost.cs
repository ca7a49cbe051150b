/*
 * Passes null to its ForwardingNode base, creates a formula engine bound to this host, stores the
 * source object and marks itself initialized.
 */
using System.Collections.Generic;

internal sealed partial class DocumentHost : ForwardingNode, INodeContainer, IEquationContext
{
	private FormulaEngine formulaEngine;

	private Dictionary<int, object> cache;

	private byte state;

	private object source;

	internal EquationSet equations;

	internal LayoutContext layoutContext;

	private DocumentGraph graph;

	internal DocumentHost(object hostSource)
		: base(null)
	{
		formulaEngine = new FormulaEngine(this);
		source = hostSource;
		SetInitialized(true);
	}

	/// <summary>
	/// Sets or clears the initialized bit (bit 0) of state.
	/// </summary>
	private void SetInitialized(bool initialized)
	{
		state = (byte)(initialized ? state | 1 : state & ~1);
	}
}
