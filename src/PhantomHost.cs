/*
 * Proxy host for equations flagged EquationNodeKind.Phantom; the constructor sets the flags, creates a
 * Border bound to this host and an int-keyed cache, then calls pdo(true).
 */
using System.Collections.Generic;

internal sealed partial class PhantomHost : ProxyBase, IPhantomElement, IEquationSink, IEquationContext
{
	private Border border;

	private Dictionary<int, object> cache;

	private byte mode;

	internal EquationSet Container;

	internal PhantomHost(IEquationContext context)
		: base(context)
	{
		Flags = EquationNodeKind.Phantom;
		border = new Border(this);
		cache = new Dictionary<int, object>();
		pdo(true);
	}

	internal override ProxyBase CreateFrom(IEquationContext context)
	{
		return new PhantomHost(context);
	}

	/// <summary>
	/// Sets or clears bit 0 of mode (set by the constructor).
	/// </summary>
	private void pdo(bool value)
	{
		mode = (byte)(value ? mode | 1 : mode & ~1);
	}
}
