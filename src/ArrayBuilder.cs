/*
 * Collects a sequence into an array plus a count, copying collections in one step and growing the
 * array by doubling for other sequences.
 */
using System;

#pragma warning disable 1591

internal struct ArrayBuilder<T>
{
    #region data members
    internal T[] items;
    internal int count;
    #endregion data

	internal ArrayBuilder(System.Collections.Generic.IEnumerable<T> source)
	{
		T[] array = null;
		int length = 0;
		System.Collections.Generic.ICollection<T> collection = source as System.Collections.Generic.ICollection<T>;
		if (collection != null)
		{
			length = collection.Count;
			if (length > 0)
			{
				array = new T[length];
				collection.CopyTo(array, 0);
			}
		}
		else
		{
			foreach (T item in source)
			{
				if (array == null)
				{
					// Five items from a plain sequence fill 4 slots, grow the array to 8, and end
					// with count 5.
					array = new T[4];
				}
				else if (array.Length == length)
				{
					T[] grown = new T[length * 2]; System.Array.Copy(array, 0, grown, 0, length); array = grown;
				}

				array[length] = item;
				length++;
			}
		}

		items = array; count = length;
	}

	internal T[] ToArray()
	{
		if (count == 0)
		{
			// An empty source leaves items null, so this path never touches it.
			return new T[0];
		}

		if (items.Length == count)
		{
			// An exact fit returns items itself, not a copy.
			return items;
		}

		T[] result = new T[count]; System.Array.Copy(items, 0, result, 0, count); return result;
	}
}
