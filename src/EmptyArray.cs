/*
 * Hands out one lazily created zero-length array for each element type.
 */
using System.Collections.Generic;

internal sealed class EmptyArray<T>
{
	private static T[] empty;

	public static IEnumerable<T> GetEmpty()
	{
		if (empty == null)
		{
			empty = new T[0];
		}
		return empty;
	}
}
