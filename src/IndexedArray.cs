/*
 * Pairs a count with an int array, rejecting a null array with ArgumentNullException before
 * storing either.
 */
using System;

#pragma warning disable
internal sealed class IndexedArray : djb
{
	private int count;

	private int[] values;

	public IndexedArray(int itemCount, int[] itemValues)
	{
		if (itemValues == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms4LkQl{j_`e>|Ms~Ok,,¿6#");
		}
		count = itemCount;
		values = itemValues;
	}
}
