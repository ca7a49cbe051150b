/*
 * Exception raised when a stream given to the document reader is not a PDF document.
 */
using System;

/// <summary>
/// Exception raised when a stream is not a PDF document.
/// </summary>
internal sealed class InvalidPdfException : Exception
{
	internal InvalidPdfException(string message) : base(message)
	{
	}
}
