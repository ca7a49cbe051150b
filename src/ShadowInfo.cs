/*
 * Shadow state applied to a drawing target (no member is read).
 */

/// <summary>
/// Shadow state applied to a drawing target.
/// </summary>
internal sealed class ShadowInfo
{
}
