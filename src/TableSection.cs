/*
 * Base of sections of a font table.
 */

/// <summary>
/// Base of sections of a font table.
/// </summary>
internal abstract class TableSection
{
}
