/*
 * EnumerableBase: base of enumerable adapters that keep the items they were built with.
 */
using System.Collections.Generic;

internal abstract class EnumerableBase
{
	private readonly List<object> items;

	protected EnumerableBase(List<object> items)
	{
		this.items = items;
	}

	/// <summary>
	/// The items given to the constructor.
	/// </summary>
	internal List<object> GetItems()
	{
		return items;
	}
}
