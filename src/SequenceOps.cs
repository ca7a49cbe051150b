/// <summary>
/// Reimplements common sequence operators as static helpers over IEnumerable, some returning a
/// value at once and others yielding lazily through iterator blocks, so their work runs only when
/// the result is enumerated. Many helpers first test whether the source is an IList or ICollection
/// and answer from Count or the indexer without enumerating. Other sources are walked through an
/// enumerator that is disposed afterwards. Failures throw a plain System.Exception whose message
/// comes from StringLookup.sfz. Array building and ordering are handed to ArrayBuilder and
/// OrderedSequence, and the helpers share no state.
/// </summary>
internal static class SequenceOps
{
	/// <summary>
	/// Returns the number of elements rather than a total: collections answer through Count without
	/// enumerating, and any other sequence is walked once and counted, so an iterator yielding
	/// three items returns 3.
	/// </summary>
	public static int Sum<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source is System.Collections.Generic.ICollection<TSource> collection)
		{
			return collection.Count;
		}
		// The non-generic ICollection check catches sources that implement only the older
		// interface.
		if (source is System.Collections.ICollection collection2)
		{
			return collection2.Count;
		}
		int num = 0;
		System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				num++;
			}
		}
		finally
		{
			// Disposing in finally lets iterator blocks run their cleanup even when MoveNext
			// throws partway through.
			enumerator.Dispose();
		}
		return num;
	}

	/// <summary>
	/// Only one MoveNext is made, so at most one element is pulled even from an endless sequence.
	/// </summary>
	public static bool Any<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		if (enumerator.MoveNext())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stops at the first element the predicate rejects; an empty source returns true because no
	/// element fails.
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
	/// Stops at the first match; an empty source returns false.
	/// </summary>
	public static bool Any<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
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
	/// Yields only items that are TResult instances; other items, including null, are skipped
	/// without an error.
	/// </summary>
	private static System.Collections.Generic.IEnumerable<TResult> Cast<TResult>(System.Collections.IEnumerable source)
	{
		foreach (object item in source)
		{
			if (item is TResult result)
			{
				yield return result;
			}
		}
	}

	public static TSource FirstOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		// Lists are read by index so no enumerator is created; an empty list gives default, such
		// as null for reference types or 0 for int.
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			if (list.Count <= 0)
			{
				return default(TSource);
			}
			return list[0];
		}
		using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		if (enumerator.MoveNext())
		{
			return enumerator.Current;
		}
		return default(TSource);
	}

	public static TSource FirstOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		// Unlike the overload above, both arguments are checked for null before anything is
		// enumerated.
		if (source == null)
		{
			throw new System.Exception(StringLookup.sfz(-1029482845));
		}
		if (predicate == null)
		{
			throw new System.Exception(StringLookup.sfz(-1029482871));
		}
		using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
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

	/// <summary>
	/// Same lookup as FirstOrDefault without a predicate, but an empty source throws instead of
	/// returning default.
	/// </summary>
	public static TSource First<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			if (list.Count <= 0)
			{
				throw new System.Exception(StringLookup.sfz(-1029482794));
			}
			return list[0];
		}
		using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		if (enumerator.MoveNext())
		{
			return enumerator.Current;
		}
		throw new System.Exception(StringLookup.sfz(-1029482794));
	}

	public static bool Contains<TSource>(System.Collections.Generic.IEnumerable<TSource> source, TSource value)
	{
		// Collections answer through their own Contains, which may use their own equality rules,
		// such as a HashSet built with a comparer; other sequences fall through to a linear scan.
		if (source is System.Collections.Generic.ICollection<TSource> collection)
		{
			return collection.Contains(value);
		}
		return Contains(source, value, null);
	}

	public static bool Contains<TSource>(System.Collections.Generic.IEnumerable<TSource> source, TSource value, System.Collections.Generic.IEqualityComparer<TSource> comparer)
	{
		// A null comparer falls back to the default comparer, which uses IEquatable or Equals of
		// TSource.
		if (comparer == null)
		{
			comparer = System.Collections.Generic.EqualityComparer<TSource>.Default;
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
		// Buffering is handed to ArrayBuilder, and the array is whatever its ToArray produces.
		return new ArrayBuilder<TSource>(source).ToArray();
	}

	public static System.Collections.Generic.List<TSource> ToList<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		// The List constructor copies every element now, so later changes to the source are not
		// seen in the result.
		return new System.Collections.Generic.List<TSource>(source);
	}

	public static System.Collections.Generic.IEnumerable<TResult> Empty<TResult>()
	{
		return EmptyArray<TResult>.GetEmpty();
	}

	/// <summary>
	/// Keeps the largest byte seen rather than a total, starting from 0, so an empty source gives 0
	/// and {3, 9, 4} gives 9.
	/// </summary>
	public static byte Sum(System.Collections.Generic.IEnumerable<byte> source)
	{
		byte b = 0;
		foreach (byte item in source)
		{
			if (item > b)
			{
				b = item;
			}
		}
		return b;
	}

	public static double Sum(System.Collections.Generic.IEnumerable<double> source)
	{
		// Running total; an empty source gives 0.0, and any NaN element makes the result NaN.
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
			throw new System.Exception(StringLookup.sfz(-1029482845));
		}
		// Addition is unchecked unless the build enables checked arithmetic, so a total past
		// int.MaxValue wraps to a negative value.
		int num = 0;
		foreach (int item in source)
		{
			num += item;
		}
		return num;
	}

	/// <summary>
	/// Each skipped item lowers count by one; with count 2 over {a, b, c, d} it yields c and d, and
	/// zero or a negative count yields everything.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<TSource> Skip<TSource>(System.Collections.Generic.IEnumerable<TSource> source, int count)
	{
		foreach (TSource item in source)
		{
			if (count <= 0)
			{
				yield return item;
				continue;
			}
			count--;
		}
	}

	/// <summary>
	/// The selector runs once per element on each enumeration, so enumerating the result twice
	/// calls it twice.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<TResult> Select<TSource, TResult>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TResult> selector)
	{
		foreach (TSource item in source)
		{
			yield return selector(item);
		}
	}

	public static System.Collections.Generic.IEnumerable<TSource> Where<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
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
		// A count of zero or less yields nothing and never enumerates the source.
		if (count > 0)
		{
			foreach (TSource item in source)
			{
				yield return item;
				count--;
				// Breaking right after the last wanted item keeps the source from advancing
				// further, so count 2 over an endless sequence stops after two items.
				if (count == 0)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// The second sequence is enumerated only after the first is exhausted.
	/// </summary>
	private static System.Collections.Generic.IEnumerable<TSource> Concat<TSource>(System.Collections.Generic.IEnumerable<TSource> first, System.Collections.Generic.IEnumerable<TSource> second)
	{
		foreach (TSource item in first)
		{
			yield return item;
		}
		foreach (TSource item2 in second)
		{
			yield return item2;
		}
	}

	public static TSource Last<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		// Lists answer from their last index, and an empty list throws.
		if (source is System.Collections.Generic.IList<TSource> list)
		{
			int num = list.Count;
			if (num > 0)
			{
				return list[num - 1];
			}
			throw new System.Exception(StringLookup.sfz(-1029482845));
		}
		System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
		using (enumerator)
		{
			if (!enumerator.MoveNext())
			{
				throw new System.Exception(StringLookup.sfz(-1029482845));
			}
			TSource result;
			while (true)
			{
				result = enumerator.Current;
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Builds an OrderedSequence with a null comparer and false as its last argument; the sorting
	/// happens there.
	/// </summary>
	public static OrderedSequence2<TSource> OrderBy<TSource, TKey>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
	{
		return new OrderedSequence<TSource, TKey>(source, keySelector, null, false);
	}

	public static OrderedSequence2<TSource> OrderBy<TSource, TKey>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer)
	{
		return new OrderedSequence<TSource, TKey>(source, keySelector, comparer, false);
	}

	public static TSource ElementAt<TSource>(System.Collections.Generic.IEnumerable<TSource> source, int index)
	{
		// Lists use the indexer directly, so an out-of-range index raises the list's own
		// exception.
		System.Collections.Generic.IList<TSource> list = source as System.Collections.Generic.IList<TSource>;
		if (list != null)
		{
			return list[index];
		}
		if (index >= 0)
		{
			using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
			// index counts down on each element until it reaches zero, so index 2 returns the
			// third item.
			while (enumerator.MoveNext())
			{
				if (index == 0)
				{
					return enumerator.Current;
				}
				index--;
			}
		}
		throw new System.ArgumentOutOfRangeException(nameof(index));
	}

	public static TSource LastOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (!(source is System.Collections.Generic.IList<TSource> list))
		{
			System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
			using (enumerator)
			{
				// An empty sequence returns default before Current is read; otherwise each Current
				// is kept until MoveNext fails, leaving the last element.
				if (!enumerator.MoveNext())
				{
					return default(TSource);
				}
				TSource result;
				while (true)
				{
					result = enumerator.Current;
					if (!enumerator.MoveNext())
					{
						break;
					}
				}
				return result;
			}
		}
		// Lists answer from their last index, and an empty list gives default.
		int count = list.Count;
		if (count > 0)
		{
			return list[count - 1];
		}
		return default(TSource);
	}

	public static TSource LastOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		if (predicate == null)
		{
			throw new System.Exception(StringLookup.sfz(-1029482845));
		}
		// Every element is tested, so the last match wins, and no match leaves default.
		TSource result = default(TSource);
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				result = item;
			}
		}
		return result;
	}

	public static TSource SingleOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source)
	{
		if (!(source is System.Collections.Generic.IList<TSource> list))
		{
			using System.Collections.Generic.IEnumerator<TSource> enumerator = source.GetEnumerator();
			if (!enumerator.MoveNext())
			{
				return default(TSource);
			}
			TSource current = enumerator.Current;
			if (enumerator.MoveNext())
			{
				throw new System.Exception(StringLookup.sfz(-1029482845));
			}
			return current;
		}
		// Lists decide by Count: 0 gives default, 1 gives the only element, and two or more throw.
		return list.Count switch
		{
			0 => default(TSource), 
			1 => list[0], 
			_ => throw new System.Exception(StringLookup.sfz(-1029482845)), 
		};
	}

	public static TSource SingleOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
	{
		if (predicate == null)
		{
			throw new System.Exception(StringLookup.sfz(-1029482845));
		}
		// Scanning continues after a second match because the match count decides the result: none
		// gives default, one gives that item, and more throws.
		TSource result = default(TSource);
		long num = 0L;
		foreach (TSource item in source)
		{
			if (predicate(item))
			{
				result = item;
				num++;
			}
		}
		return num switch
		{
			0L => default(TSource), 
			1L => result, 
			_ => throw new System.Exception(StringLookup.sfz(-1029482845)), 
		};
	}
}
