/*
 * Disposable source read by absolute position: WriteAt(position) gives the byte there (-1 past the
 * end), WriteAt(position, buffer, offset, count) copies bytes into the buffer slice and gives how
 * many (-1 past the end), and GetLength gives the source's length.
 */
using System;

internal interface IStreamWriter : IDisposable
{
	int WriteAt(long position);

	int WriteAt(long position, byte[] buffer, int offset, int count);

	long GetLength();
}
