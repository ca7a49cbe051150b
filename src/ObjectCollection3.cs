/*
 * Wraps a list of objects and enumerates it directly. A nested enumerator records the collection's
 * version at the moment it is created.
 */
using System.Collections;
using System.Collections.Generic;

internal partial class ObjectCollection3 : EncodedValue2, IEnumerable
{
	private sealed class ObjectCollectionEnumerator : EnumeratorBase, IStyleSource
	{
		private readonly ObjectCollection3 collection;

		private readonly int version;

		private int index;

		public ObjectCollectionEnumerator(ObjectCollection3 list)
		{
			collection = list;
			version = list.GetVersion();
		}
	}

	private List<object> items;

	protected internal ObjectCollection3(int capacity)
	{
		items = new List<object>(capacity);
	}

	public override string ToString()
	{
		// This returns the list's own ToString, which gives the type name, not the items.
		return items.ToString();
	}

	public virtual IEnumerator GetEnumerator()
	{
		// This uses the list's enumerator rather than ObjectCollectionEnumerator, so changing
		// items during enumeration makes MoveNext throw.
		return items.GetEnumerator();
	}
}
