/*
 * Transform state applied to a drawing target (no member is read).
 */

/// <summary>
/// Transform state applied to a drawing target.
/// </summary>
internal sealed class TransformInfo
{
}
