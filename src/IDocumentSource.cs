/*
 * Marks the classes that stand as the source of a document's objects: the document session, the
 * object writer of an entity and the entity model that keeps such a writer.
 */

/// <summary>
/// Marks a source of a document's objects.
/// </summary>
internal interface IDocumentSource
{
}
