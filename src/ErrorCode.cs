/*
 * Kinds of errors the document and conversion code report through an error handler; the export
 * options can map each kind to its own message.
 */
internal enum ErrorCode
{
	/// <summary>
	/// An element added to a tagged document has no tag and cannot be tagged automatically.
	/// </summary>
	ElementNeedsTag,

	/// <summary>
	/// An HTML section of a header or footer could not be converted.
	/// </summary>
	HtmlSectionFailed
}
