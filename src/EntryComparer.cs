/*
 * Orders edq entries by GetPosition() ascending and returns 0 on ties. Unless both entries are crx,
 * including when either is null, it throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;

#pragma warning disable
internal sealed class EntryComparer : IComparer<edq>
{
	public int Compare(edq first, edq second)
	{
		if (!(first is crx) || !(second is crx))
		{
			throw new InvalidOperationException();
		}
		crx left = (crx)(object)first;
		crx right = (crx)(object)second;
		if (left.GetPosition() == right.GetPosition())
		{
			return 0;
		}
		if (left.GetPosition() < right.GetPosition())
		{
			return -1;
		}
		return 1;
	}
}
