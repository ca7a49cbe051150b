/*
 * Base of index mappings.
 */

/// <summary>
/// Base of index mappings.
/// </summary>
internal abstract class MappingBase
{
}
