/*
 * Keeps a counter, a property bag and created and modified times. The constructor sets both times
 * to now again through its setters.
 */
using System;

internal sealed partial class SessionTimer : ColumnSpecBase
{
	private int counter;

	private DateTime created = DateTime.Now;

	private DateTime modified = DateTime.Now;

	private PropertyBag properties = new PropertyBag();

	public SessionTimer()
	{
		SetCreated(DateTime.Now);
		SetModified(DateTime.Now);
	}

	internal void SetCreated(DateTime value)
	{
		created = value;
	}

	internal void SetModified(DateTime value)
	{
		modified = value;
	}
}
