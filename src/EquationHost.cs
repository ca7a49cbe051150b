/*
 * EquationHost: the class EquationHost.
 * (Moved unchanged out of Form.cs, which is not compiled yet.)
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class EquationHost : ProxyBase, IEquationHost, IEquationSink, IEquationContext
{
	#region Locals

	internal FormulaEngine formulaEngine;

	private Dictionary<int, object> cache;

	internal EquationSet equationSet;

	#endregion

	/// <summary>
	/// Flags is set before the engine is created with this host. The cache is created after the
	/// engine, so anything the engine's constructor does through this host sees a null cache.
	/// </summary>
	internal EquationHost(IEquationContext context) : base(context)
	{
		Flags = EquationNodeKind.EquationArray;
		formulaEngine = new FormulaEngine(this);
		cache = new Dictionary<int, object>();
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new EquationHost(context);
	}
}
