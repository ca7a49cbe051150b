/*
 * Describes one ordering step over a source: a key selector, a comparer and a direction. When
 * enumerated, it wraps the next enumerator in a keyed comparer. If another sequence is set as
 * Source, that sequence then wraps the result, so its ordering sits outside this one.
 */
using System;
using System.Collections.Generic;

internal sealed class OrderedSequence<TSource, TKey> : SequenceBase2<TSource>
{
	internal OrderedSequence(IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer, bool descending)
	{
		// With a null selector no field is set, and Items, KeySelector and Comparer all stay null.
		if (keySelector != null)
		{
			this.Items = source;
			this.Source = null;
			this.KeySelector = keySelector;
			if (comparer != null)
			{
				this.Comparer = comparer;
			}
			else
			{
				// A null comparer falls back to the default comparer for TKey.
				this.Comparer = Comparer<TKey>.Default;
			}
			this.Descending = descending;
		}
	}

	internal override IndexSorter<TSource> WrapEnumerator(IndexSorter<TSource> next)
	{
		// This step's comparer is placed innermost, directly around next. Source is set to null in
		// the constructor, so it only wraps when it is assigned afterwards.
		IndexSorter<TSource> enumerator = new KeyedComparer2<TSource, TKey>(this.KeySelector, this.Comparer, this.Descending, next);
		if (this.Source != null)
		{
			enumerator = this.Source.WrapEnumerator(enumerator);
		}
		return enumerator;
	}

	internal SequenceBase2<TSource> Source;

	internal Func<TSource, TKey> KeySelector;

	internal IComparer<TKey> Comparer;

	internal bool Descending;
}
