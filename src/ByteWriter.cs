/*
 * ByteWriter: a writer created over a PdfDocument2 (by DisposableWriter) that keeps the document
 * until it is disposed; Dispose lets go of the document.
 */
using System;

internal sealed class ByteWriter : IDisposable
{
	private PdfDocument2 document;

	public ByteWriter(PdfDocument2 document)
	{
		this.document = document;
	}

	public void Dispose()
	{
		this.document = null;
	}
}
