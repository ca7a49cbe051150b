/*
 * OrderedSequence2: a sequence in a sort order that a further ordering step can refine (ThenBy),
 * implemented by DeferredSequence and SequenceBase2.
 */
using System;
using System.Collections.Generic;

internal interface OrderedSequence2<T> : IEnumerable<T>
{
	/// <summary>
	/// Returns a sequence ordered first as this one and then by the key.
	/// </summary>
	OrderedSequence2<T> CreateOrderedEnumerable<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer, bool descending);
}
