/*
 * Pairs an int index with a native-sized handle value.
 */
using System;

internal struct IndexedHandle
{
	public int handleIndex;

	public nint handleValue;
}
