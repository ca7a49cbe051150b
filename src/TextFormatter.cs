/*
 * TextFormatter: turns a text field's stored value into the text the Text property gives back.
 * PDF viewers store the line breaks of a multiline field as carriage returns; the text read back
 * uses the platform's line break.
 */
using System;
using System.Text.RegularExpressions;

/// <summary>
/// Formats a stored text field value for reading.
/// </summary>
internal sealed class TextFormatter
{
	/// <summary>
	/// The text with each line break (CR, LF or CR LF) made the platform's line break.
	/// </summary>
	internal string Format(string text)
	{
		return Regex.Replace(text, "\r\n|\r|\n", Environment.NewLine);
	}
}
