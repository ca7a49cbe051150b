/*
 * An ordered sequence that sorts lazily: each enumeration buffers the source, sorts indices
 * through the sorter chain from Materialize and yields the elements in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal abstract class DeferredSequence<T0> : OrderedSequence2<T0>, IEnumerable<T0>, IEnumerable
{
	internal IEnumerable<T0> source;

	internal abstract IndexSorter<T0> Materialize(IndexSorter<T0> next);

	public IEnumerator<T0> GetEnumerator()
	{
		ArrayBuilder<T0> buffer = new ArrayBuilder<T0>(source);
		// An empty source yields nothing and never builds a sorter.
		if (buffer.count > 0)
		{
			IndexSorter<T0> sorter = Materialize(null);
			int[] indices = sorter.GetSortedIndices(buffer.items, buffer.count);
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

	OrderedSequence2<T0> OrderedSequence2<T0>.CreateOrderedEnumerable<TKey>(Func<T0, TKey> keySelector, IComparer<TKey> comparer, bool descending)
	{
		// The new sequence reads the same unsorted source and links to this one through parent.
		KeyOrderedSequence<T0, TKey> sequence = new KeyOrderedSequence<T0, TKey>(source, keySelector, comparer, descending);
		sequence.parent = this;
		return sequence;
	}
}
