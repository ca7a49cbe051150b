/*
 * The exception the public API throws for its own errors; the message says what went wrong.
 */
using System;

namespace SelectPdf.Universal
{
	/// <summary>
	/// Thrown when an HTML to PDF conversion, or an element it renders, fails.
	/// </summary>
	public class HtmlToPdfException : Exception
	{
		/// <summary>
		/// Creates the exception with the given message.
		/// </summary>
		public HtmlToPdfException(string message)
			: base(message)
		{
		}
	}
}
