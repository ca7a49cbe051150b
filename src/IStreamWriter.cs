/*
 * Disposable writer that writes at a stream position, either alone or from a buffer slice given by
 * offset and count.
 */
using System;

internal interface IStreamWriter : IDisposable
{
	int WriteAt(long position);

	int WriteAt(long position, byte[] buffer, int offset, int count);
}
