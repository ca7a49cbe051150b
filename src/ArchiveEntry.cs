/*
 * ArchiveEntry: one entry of an ArchiveWriter (kept in its entry list and its name map). Disposing the entry
 * releases the stream that holds its data.
 */
using System;
using System.IO;

internal sealed class ArchiveEntry : IDisposable
{
	private Stream content;

	public void Dispose()
	{
		if (content != null)
		{
			content.Dispose();
			content = null;
		}
	}
}
