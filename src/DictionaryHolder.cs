/*
 * Holds two string maps that start null, plus a property bag created for each instance.
 */
using System.Collections.Generic;

#pragma warning disable
internal sealed class DictionaryHolder : ColumnSpecBase
{
	private Dictionary<string, string> primaryMap;

	private Dictionary<string, string> secondaryMap;

	private PropertyBag properties = new PropertyBag();

	public DictionaryHolder()
	{
	}
}
