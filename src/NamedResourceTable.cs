/*
 * NamedResourceTable: the class NamedResourceTable.
 * (Moved unchanged out of Form.cs, which is not compiled yet.)
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal abstract class NamedResourceTable
{
	private readonly Dictionary<string, IBinarySource> sources;

	public NamedResourceTable()
	{
		// Starts with an empty table keyed by name.
		sources = new Dictionary<string, IBinarySource>();
	}
}
