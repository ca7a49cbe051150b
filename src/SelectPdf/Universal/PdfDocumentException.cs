/*
 * The exception the public API throws for its own errors; the message says what went wrong.
 */
using System;

namespace SelectPdf.Universal
{
	/// <summary>
	/// Thrown when a PDF document cannot be built, changed or saved as asked.
	/// </summary>
	public class PdfDocumentException : Exception
	{
		/// <summary>
		/// Creates the exception with the given message.
		/// </summary>
		public PdfDocumentException(string message)
			: base(message)
		{
		}
	}
}
