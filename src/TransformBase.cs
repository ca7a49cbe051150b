/*
 * Base of transforms (TransformGroup).
 */

/// <summary>
/// Base of transforms.
/// </summary>
internal abstract class TransformBase
{
}
