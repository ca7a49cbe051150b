/// <summary>
/// Evaluates queries over in-memory sequences through static methods that take the source as an
/// ordinary argument. Scalar queries such as counts, tests, first, last, single or indexed items,
/// sums and the maximum run at once. Several of them short-cut through ICollection or IList to read
/// a count or an index instead of walking an enumerator. Filtering, projecting, skipping, taking
/// and joining are iterator methods, so they run lazily, and any argument checks they make only
/// throw once enumeration begins. Failures throw a plain System.Exception that carries the
/// parameter name or no message.
/// </summary>
internal static class SequenceOperators
{
	/// <summary>
	/// The generic and then the non-generic Count property are used when present, so collections
	/// are not walked; otherwise every item is stepped through, e.g. an iterator of three items
	/// gives 3 after three successful MoveNext calls.
	/// </summary>
	public static int Count<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source is System.Collections.Generic.ICollection<TSource> collection)
		{
			return collection.Count;
		}
		if (source is System.Collections.ICollection nonGenericCollection)
		{
			return nonGenericCollection.Count;
		}
		int count = 0;
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Only one MoveNext is needed, and the using block disposes the enumerator even on the early
	/// return; an empty sequence gives false.
	/// </summary>
	public static bool Any<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (enumerator.MoveNext())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Stops at the first item that fails predicate; an empty sequence gives true because the loop
	/// body never runs.
	/// </summary>
	public static bool All<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		foreach (TSource item in source)
		{
			if (!predicate(item))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Stops at the first item that matches; an empty sequence gives false.
	/// </summary>
	public static bool AnyMatch<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Lazily yields only the items that are TResult; a null item fails the is test and is dropped.
	/// </summary>
	private static System.Collections.Generic.IEnumerable<TResult> OfType<TResult>(System.Collections.IEnumerable source)
	{
		System.Collections.IEnumerator enumerator = source.GetEnumerator();
		while (enumerator.MoveNext())
		{
			object item = enumerator.Current;
			if (item is TResult)
			{
				yield return (TResult)item;
			}
		}
		(enumerator as System.IDisposable)?.Dispose();
	}

	/// <summary>
	/// An IList is read at index 0 without an enumerator; an empty source returns default(TSource),
	/// so a null or zero result cannot tell an empty source from a first item equal to default.
	/// </summary>
	public static TSource FirstOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			if (list.Count > 0)
			{
				return list[0];
			}
			return default(TSource);
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (enumerator.MoveNext())
			{
				return enumerator.Current;
			}
		}
		return default(TSource);
	}

	/// <summary>
	/// Not an iterator, so both null checks throw at call time; the first item passing predicate is
	/// returned, or default(TSource) if none does.
	/// </summary>
	public static TSource FirstOrDefaultWhere<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (predicate == null)
		{
			throw new System.Exception("predicate");
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TSource current = enumerator.Current;
				if (predicate(current))
				{
					return current;
				}
			}
			return default(TSource);
		}
	}

	/// <summary>
	/// Same lookup as FirstOrDefault, but an empty list or sequence throws instead of returning
	/// default.
	/// </summary>
	public static TSource First<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			if (list.Count > 0)
			{
				return list[0];
			}
			throw new System.Exception();
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (enumerator.MoveNext())
			{
				return enumerator.Current;
			}
		}
		throw new System.Exception();
	}

	/// <summary>
	/// A collection's own Contains is used, so its equality rules apply; any other sequence falls
	/// back to a linear scan.
	/// </summary>
	public static bool Contains<TSource>(System.Collections.Generic.IEnumerable<TSource> source, TSource value)
	{
		if (source is System.Collections.Generic.ICollection<TSource> collection)
		{
			return collection.Contains(value);
		}
		return ContainsWithComparer(source, value, null);
	}

	/// <summary>
	/// A null comparer is replaced by EqualityComparer&lt;TSource&gt;.Default, which compares
	/// through the type's IEquatable or Equals.
	/// </summary>
	public static bool ContainsWithComparer<TSource>(System.Collections.Generic.IEnumerable<TSource> source, TSource value, System.Collections.Generic.IEqualityComparer<TSource> comparer)
	{
		if (comparer == null)
		{
			comparer = System.Collections.Generic.EqualityComparer<TSource>.Default;
		}
		if (source == null)
		{
			throw new System.Exception("source");
		}
		foreach (TSource item in source)
		{
			if (comparer.Equals(item, value))
			{
				return true;
			}
		}
		return false;
	}

	public static TSource[] ToArray<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		// Only null is checked here; building the array is left to ArrayBuilder.
		return new ArrayBuilder<TSource>(source).ToArray();
	}

	public static System.Collections.Generic.List<TSource> ToList<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		return new System.Collections.Generic.List<TSource>(source);
	}

	public static System.Collections.Generic.IEnumerable<TResult> Empty<TResult>()
	{
		// Whatever EmptyArray<TResult>.GetEmpty returns is passed straight through.
		return EmptyArray<TResult>.GetEmpty();
	}

	public static byte Max(System.Collections.Generic.IEnumerable<byte> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		// Starting from 0, the smallest byte, means an empty sequence returns 0 rather than
		// throwing; e.g. {3, 9, 4} gives 9.
		byte max = 0;
		foreach (byte item in source)
		{
			if (item > max)
			{
				max = item;
			}
		}
		return max;
	}

	public static double Sum(System.Collections.Generic.IEnumerable<double> source)
	{
		// An empty sequence sums to 0.0; there is no null check, so a null source fails when the
		// foreach asks for its enumerator.
		double num = 0.0;
		foreach (double item in source)
		{
			num += item;
		}
		return num;
	}

	public static int Sum(System.Collections.Generic.IEnumerable<int> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		// An empty sequence sums to 0.
		int sum = 0;
		foreach (int item in source)
		{
			sum += item;
		}
		return sum;
	}

	public static System.Collections.Generic.IEnumerable<TSource> Skip<TSource>(System.Collections.Generic.IEnumerable<TSource> source, int count)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		// count-- is tested before MoveNext, so a count of 0 or less never advances; e.g. count 2
		// over {a, b, c} consumes a and b, then the next loop yields c, and a source shorter than
		// count yields nothing.
		while (count-- > 0 && enumerator.MoveNext())
		{
		}
		while (enumerator.MoveNext())
		{
			yield return enumerator.Current;
		}
		enumerator.Dispose();
	}

	public static System.Collections.Generic.IEnumerable<TResult> Select<TSource, TResult>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TResult> selector)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (selector == null)
		{
			throw new System.Exception("selector");
		}
		// Lazy projection: selector runs once per item as the caller enumerates, so enumerating
		// the result twice calls it twice.
		foreach (TSource item in source)
		{
			yield return selector(item);
		}
	}

	public static System.Collections.Generic.IEnumerable<TSource> Where<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (predicate == null)
		{
			throw new System.Exception("predicate");
		}
		// Lazy filter; matching items keep their source order.
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				yield return item;
			}
		}
	}

	private static System.Collections.Generic.IEnumerable<TSource> Take<TSource>(System.Collections.Generic.IEnumerable<TSource> source, int count)
	{
		// A count of 0 or less yields nothing and never enumerates source.
		if (count > 0)
		{
			foreach (TSource item in source)
			{
				yield return item;
				// Decrementing after the yield lets the loop break right after the count-th item
				// without pulling one more from source.
				if (--count == 0)
				{
					break;
				}
			}
		}
	}

	private static System.Collections.Generic.IEnumerable<TSource> Concat<TSource>(System.Collections.Generic.IEnumerable<TSource> first, System.Collections.Generic.IEnumerable<TSource> second)
	{
		// Lazy; second is enumerated only after first is exhausted.
		foreach (TSource item in first)
		{
			yield return item;
		}
		foreach (TSource item in second)
		{
			yield return item;
		}
	}

	public static TSource Last<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		// An IList gives its last item through index count - 1; any other source is walked to the
		// end, and an empty source throws.
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			int count = list.Count;
			if (count > 0)
			{
				return list[count - 1];
			}
			throw new System.Exception();
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (!enumerator.MoveNext())
			{
				throw new System.Exception();
			}
			// The first MoveNext has already succeeded, so Current is read before each further
			// MoveNext and the loop ends holding the final item.
			TSource current;
			do
			{
				current = enumerator.Current;
			}
			while (enumerator.MoveNext());
			return current;
		}
	}

	public static OrderedSequence2<TSource> OrderBy<TSource, TKey>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
	{
		// Hands source and keySelector to KeyOrderedSequence with a null comparer and false; the
		// sorting work happens there.
		return new KeyOrderedSequence<TSource, TKey>(source, keySelector, null, false);
	}

	public static OrderedSequence2<TSource> OrderByWithComparer<TSource, TKey>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer)
	{
		// Same as OrderBy but passes the caller's comparer through to KeyOrderedSequence.
		return new KeyOrderedSequence<TSource, TKey>(source, keySelector, comparer, false);
	}

	public static TSource ElementAt<TSource>(System.Collections.Generic.IEnumerable<TSource> source, int index)
	{
		// An IList leaves range checking to its own indexer; other sources count index down per
		// item, e.g. index 2 returns the third item.
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			return list[index];
		}
		if (index >= 0)
		{
			using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (index == 0)
					{
						return enumerator.Current;
					}
					index--;
				}
				// Reached when the sequence ends before index hits zero; a negative index skips
				// the walk and throws below.
				throw new System.Exception("index");
			}
		}
		throw new System.Exception("index");
	}

	public static TSource LastOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		// Same paths as Last, but an empty source returns default(TSource) instead of throwing.
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			int count = list.Count;
			if (count > 0)
			{
				return list[count - 1];
			}
			return default(TSource);
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (!enumerator.MoveNext())
			{
				return default(TSource);
			}
			TSource current;
			do
			{
				current = enumerator.Current;
			}
			while (enumerator.MoveNext());
			return current;
		}
	}

	public static TSource LastOrDefaultWhere<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		TSource result = default(TSource);
		if (predicate == null)
		{
			throw new System.Exception("predicate");
		}
		// The whole sequence is scanned and result is overwritten on each match, so the last match
		// wins; no match leaves default(TSource).
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				result = item;
			}
		}
		return result;
	}

	public static TSource Single<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			// One item is returned and two or more throw, while an empty source returns
			// default(TSource) rather than throwing.
			switch (list.Count)
			{
			case 0:
				return default(TSource);
			case 1:
				return list[0];
			}
			throw new System.Exception();
		}
		using (System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator())
		{
			if (!enumerator.MoveNext())
			{
				return default(TSource);
			}
			TSource current = enumerator.Current;
			// A second successful MoveNext is enough to throw; the rest of the sequence is not
			// read.
			if (enumerator.MoveNext())
			{
				throw new System.Exception();
			}
			return current;
		}
	}

	public static TSource SingleWhere<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		TSource result = default(TSource);
		if (source == null)
		{
			throw new System.Exception("source");
		}
		if (predicate == null)
		{
			throw new System.Exception("predicate");
		}
		long num = 0L;
		// There is no early exit: every item is tested and matches are counted in a long, e.g.
		// matches at the second and fifth items make num 2 and throw after the full scan; zero
		// matches return default(TSource).
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				result = item;
				num++;
			}
		}
		switch (num)
		{
		case 0L:
			return default(TSource);
		case 1L:
			return result;
		}
		throw new System.Exception();
	}
}
