/*
 * Enumerates, in order, an object list that AddRange fills from the constructor's values.
 */
using System.Collections;
using System.Collections.Generic;

#pragma warning disable
internal sealed partial class ObjectCollection : IEnumerable
{
	private List<object> items = new List<object>();

	internal ObjectCollection(params IdentifiedValue[] values)
	{
		AddRange(values);
	}

	public IEnumerator GetEnumerator()
	{
		return items.GetEnumerator();
	}

	/// <summary>
	/// Appends the values in order.
	/// </summary>
	internal void AddRange(params IdentifiedValue[] values)
	{
		items.AddRange(values);
	}
}
