/*
 * Base of table layouts.
 */

/// <summary>
/// Base of table layouts.
/// </summary>
internal abstract class TableBase
{
}
