/*
 * Exception raised for a document or font that cannot be read or processed.
 */
using System;

/// <summary>
/// Exception raised for a document or font that cannot be read or processed.
/// </summary>
internal class FontException : Exception
{
	internal FontException()
	{
	}

	internal FontException(string message) : base(message)
	{
	}
}
