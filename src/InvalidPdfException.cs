/*
 * Exception raised when the stream given to the document reader can't be used to read a PDF
 * document (PdfDocumentReader raises it for a stream that can't seek or read).
 */
using System;

/// <summary>
/// Exception raised for a stream a PDF document can't be read from.
/// </summary>
internal sealed class InvalidPdfException : Exception
{
	internal InvalidPdfException(string message) : base(message)
	{
	}
}
