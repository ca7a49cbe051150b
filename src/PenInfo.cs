/*
 * Pen state applied to or released from a drawing target (no member is read).
 */

/// <summary>
/// Pen state applied to or released from a drawing target.
/// </summary>
internal sealed class PenInfo
{
}
