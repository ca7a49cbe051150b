/*
 * An item with a label, a name-to-int map that starts null, and a ValueList.
 */
using System.Collections.Generic;

internal class NamedItem : ObjectEnumerable, ColumnSpecBase
{
	internal string label = StringLookup.sfz(-1029601974);

	private Dictionary<string, int> indexByName;

	private ValueList values = new ValueList();
}
