/*
 * Gradient state applied to a drawing target (no member is read).
 */

/// <summary>
/// Gradient state applied to a drawing target.
/// </summary>
internal sealed class GradientInfo
{
}
