/*
 * Object header fields: id, generation, flags, length, native handle, type and index array.
 */
using System;

internal struct ObjectHeader
{
	public int headerId;

	public int headerGen;

	public uint headerFlags;

	public int headerLength;

	public nint headerHandle;

	public int headerType;

	public int[] headerIndexes;
}
