/*
 * Base of shape segments.
 */

/// <summary>
/// Base of shape segments.
/// </summary>
internal abstract class ShapeSegment
{
}
