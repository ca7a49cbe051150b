using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class TableLayoutEntry
{
	private ushort start;

	private ushort end;

	private short delta;

	private ushort[] values;

	public TableLayoutEntry(ushort start, ushort end, short delta)
	{
		this.start = start;
		this.end = end;
		this.delta = delta;
	}

	/// <summary>
	/// Same as the three-argument form, but it also stores values; the other constructor leaves
	/// values null.
	/// </summary>
	public TableLayoutEntry(ushort start, ushort end, short delta, ushort[] values)
	{
		this.start = start;
		this.end = end;
		this.delta = delta;
		this.values = values;
	}
}
