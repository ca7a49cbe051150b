/*
 * EnumeratorBase: common base of the readers that walk an encoded collection item by item.
 */

/// <summary>
/// Base of the collection readers; each reader keeps its own position.
/// </summary>
internal abstract class EnumeratorBase
{
}
