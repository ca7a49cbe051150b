/*
 * SequenceBase2: base of the ordering steps of SequenceOps (OrderedSequence). Each enumeration
 * buffers Items, sorts their indices through the chain of sorters that WrapEnumerator builds and
 * yields the items in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal abstract class SequenceBase2<T> : OrderedSequence2<T>, IEnumerable<T>, IEnumerable
{
	/// <summary>
	/// The unsorted source.
	/// </summary>
	internal IEnumerable<T> Items;

	/// <summary>
	/// Wraps next (null for the last level) in this step's sorter and those of the steps before it.
	/// </summary>
	internal abstract IndexSorter<T> WrapEnumerator(IndexSorter<T> next);

	public IEnumerator<T> GetEnumerator()
	{
		ArrayBuilder<T> buffer = new ArrayBuilder<T>(Items);
		if (buffer.count > 0)
		{
			int[] indices = WrapEnumerator(null).GetSortedIndices(buffer.items, buffer.count);
			for (int i = 0; i < buffer.count; i++)
			{
				yield return buffer.items[indices[i]];
			}
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	OrderedSequence2<T> OrderedSequence2<T>.CreateOrderedEnumerable<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer, bool descending)
	{
		OrderedSequence<T, TKey> sequence = new OrderedSequence<T, TKey>(Items, keySelector, comparer, descending);
		sequence.Source = this;
		return sequence;
	}
}
