/*
 * The type tag of a page resource read from a document; Null until the reader sets one.
 */

/// <summary>
/// Type of a page resource.
/// </summary>
internal enum ImageType
{
	Null
}
