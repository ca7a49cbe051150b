/*
 * KeyOrderedSequence: one ordering step of a DeferredSequence (key selector, comparer, direction).
 * Its sorter level sits inside the levels of the sequence it refines (parent), so earlier steps
 * decide first.
 */
using System;
using System.Collections.Generic;

internal sealed class KeyOrderedSequence<T0, TKey> : DeferredSequence<T0>
{
	/// <summary>
	/// The sequence this step refines, or null for the first ordering step.
	/// </summary>
	internal DeferredSequence<T0> parent;

	private readonly Func<T0, TKey> keySelector;

	private readonly IComparer<TKey> comparer;

	private readonly bool descending;

	internal KeyOrderedSequence(IEnumerable<T0> source, Func<T0, TKey> keySelector, IComparer<TKey> comparer, bool descending)
	{
		this.source = source;
		this.keySelector = keySelector;
		this.comparer = comparer ?? Comparer<TKey>.Default;
		this.descending = descending;
	}

	internal override IndexSorter<T0> Materialize(IndexSorter<T0> next)
	{
		IndexSorter<T0> sorter = new KeyedComparer<T0, TKey>(keySelector, comparer, descending, next);
		return parent != null ? parent.Materialize(sorter) : sorter;
	}
}
