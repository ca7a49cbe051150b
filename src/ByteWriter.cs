/*
 * ByteWriter: a writer created over a LoadedPdfDocument (by DisposableWriter) that keeps the document
 * until it is disposed; Dispose lets go of the document.
 */
using System;

internal sealed class ByteWriter : IDisposable
{
	private LoadedPdfDocument document;

	public ByteWriter(LoadedPdfDocument document)
	{
		this.document = document;
	}

	public void Dispose()
	{
		this.document = null;
	}
}
