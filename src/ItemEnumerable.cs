/*
 * Enumerates a collection by position through a struct enumerator. On every MoveNext the
 * enumerator asks the owner for its count via pee, and Current indexes the owner after calling
 * CheckPosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ItemEnumerable : IEnumerable
{
	internal gz Source;

	private readonly List<xf> items;

	public ItemEnumerable(gz source)
	{
		Source = source;
		items = new List<xf>();
	}

	public IEnumerator GetEnumerator()
	{
		return new ItemEnumerator(this);
	}

	/// <summary>
	/// The item at index.
	/// </summary>
	internal xf this[int index]
	{
		get { return items[index]; }
	}

	/// <summary>
	/// The number of items, read by the enumerator on every step.
	/// </summary>
	internal int pee()
	{
		return items.Count;
	}

	private partial struct ItemEnumerator : IEnumerator
	{
		private ItemEnumerable owner;

		private int index;

		public object Current
		{
			get
			{
				CheckPosition();
				return owner[index];
			}
		}

		internal ItemEnumerator(ItemEnumerable host)
		{
			if (host == null)
			{
				throw new ArgumentNullException("host");
			}
			owner = host;
			index = -1;
		}

		public bool MoveNext()
		{
			// The index starts at -1, so the first MoveNext moves to 0; a count of 0 ends
			// enumeration at once.
			index++;
			return index < owner.pee();
		}

		public void Reset()
		{
			index = -1;
		}

		/// <summary>
		/// Throws when the enumerator is not on an item (before MoveNext or past the end).
		/// </summary>
		private void CheckPosition()
		{
			if (index < 0 || index >= owner.pee())
			{
				throw new InvalidOperationException();
			}
		}
	}
}
