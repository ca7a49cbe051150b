/*
 * Pairs a HandleOwner reference with a native-sized integer handle value.
 */
using System;

internal struct HandleEntry
{
	public HandleOwner handleRef;

	public nint handleValue;
}
