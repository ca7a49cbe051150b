/*
 * Marks a document source that is opened read-only: a DocumentSession whose runtime type
 * implements it starts with its read-only flag set. DrawingCanvas draws over such a source.
 */

/// <summary>
/// Marks a read-only document source.
/// </summary>
internal interface IReadOnlySource
{
}
