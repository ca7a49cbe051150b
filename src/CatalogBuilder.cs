/*
 * The catalog builder a generated document (GeneratedPdfDocument) keeps (held only; no member is read).
 */

/// <summary>
/// Builds the catalog of a generated document.
/// </summary>
internal sealed class CatalogBuilder
{
}
