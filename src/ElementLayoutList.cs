/*
 * Non-generic enumerable over the owner's entries. GetEnumerator returns a boxed struct that walks
 * the list by index, asking GetCount() for the count and the list indexer for each element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class ElementLayoutList : IEnumerable
{
	private gz owner;

	private readonly List<ElementLayout> layouts;

	/// <summary>
	/// Starts at float.MinValue, the lowest finite float value.
	/// </summary>
	private float lastPosition = float.MinValue;

	private float offset;

	/// <summary>
	/// Initializes a new instance of the ElementLayoutList class.
	/// </summary>
	/// <param name="owner">The owner of the list.</param>
	public ElementLayoutList(gz owner)
	{
		this.owner = owner;
		layouts = new List<ElementLayout>();
	}

	/// <summary>
	/// Returns an enumerator that can iterate through the Items.
	/// </summary>
	/// <returns>Returns an enumerator that can iterate through the Items.</returns>
	public IEnumerator GetEnumerator()
	{
		return new Enumerator(this);
	}

	/// <summary>
	/// The element layout at index.
	/// </summary>
	internal ElementLayout this[int index]
	{
		get { return layouts[index]; }
	}

	/// <summary>
	/// The number of element layouts, read by the enumerator on every step.
	/// </summary>
	internal int GetCount()
	{
		return layouts.Count;
	}

	private partial struct Enumerator : IEnumerator
	{
		private ElementLayoutList list;

		private int index;

		/// <summary>
		/// Gets the current element in the Items collection.
		/// </summary>
		public object Current
		{
			get
			{
				// ThrowIfNotOnItem() runs before every read of Current, ahead of indexing the list.
				ThrowIfNotOnItem();
				return list[index];
			}
		}

		/// <summary>
		/// Initializes a new instance of the ElementLayoutList.Enumerator struct.
		/// </summary>
		/// <param name="list">The list to enumerate.</param>
		internal Enumerator(ElementLayoutList list)
		{
			if (list == null)
			{
				// A null list is refused here, so MoveNext and Current never see a null list.
				throw new ArgumentNullException(StringLookup.sfz(-1029618734));
			}
			this.list = list;
			// Starts before the first element, so the first MoveNext moves to index 0.
			index = -1;
		}

		/// <summary>
		/// Advances the enumerator to the next element of the Items collection.
		/// </summary>
		/// <returns>Returns true, if the enumerator was successfully advanced to the next element; false, if the end was passed.</returns>
		public bool MoveNext()
		{
			index++;
			// The count is read on every step, so a list that grows during enumeration is walked
			// to its new end; past the end, index keeps rising with each call.
			return index < list.GetCount();
		}

		/// <summary>
		/// Sets the enumerator to its initial position.
		/// </summary>
		public void Reset()
		{
			index = -1;
		}

		/// <summary>
		/// Throws when the enumerator is not on an element (before MoveNext or past the end).
		/// </summary>
		private void ThrowIfNotOnItem()
		{
			if (index < 0 || index >= list.GetCount())
			{
				throw new InvalidOperationException();
			}
		}
	}
}
