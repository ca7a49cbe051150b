/// <summary>
/// Sorts a list indirectly. GetSortedIndices calls Prepare with the list and count, fills an array
/// with 0..c-1, then quicksorts those indices with Compare. The list itself is left unchanged.
/// Compare receives list positions, so Prepare must capture whatever Compare reads.
/// </summary>
internal abstract class IndexSorter<T>
{
	private void QSort(int[] a, int lo0, int hi0)
	{
		do
		{
			int lo = lo0;
			int hi = hi0;
			int mid = a[lo + ((hi - lo) >> 1)];
			bool done = false;

			do
			{
				while (lo < a.Length && Compare(mid, a[lo]) > 0)
				{
					++lo;
				}
				while ((hi >= 0) && Compare(mid, a[hi]) < 0)
					hi--;
				if (lo > hi)
					break;
				if (lo < hi)
				{
					int temp = a[lo];
					a[lo] = a[hi];
					a[hi] = temp;
				}
				lo++;
				hi--;
				if (lo > hi)
					break;
			} while (!done);

			// Recurses into the smaller partition and loops on the larger one, which keeps
			// recursion depth low.
			if (hi - lo0 > hi0 - lo)
			{
				if (lo < hi0)
				{
					QSort(a, lo, hi0);
				}
				hi0 = hi;
			}
			else
			{
				if (lo0 < hi)
					QSort(a, lo0, hi);
				lo0 = lo;
			}
		} while (lo0 < hi0);
	}

	internal abstract int Compare(int index1, int index2);
	internal abstract void Prepare(T[] list, int count);

	internal int[] GetSortedIndices(T[] List, int c)
	{
		Prepare(List, c);

		int[] List_indexes = new int[c];

		for (int i = 0; i < c; i++)
			List_indexes[i] = i;

		// An empty list skips sorting and returns an empty array.
		if (c > 0)
			QSort(List_indexes, 0, c - 1);
		return (List_indexes);
	}
}
