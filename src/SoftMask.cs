/*
 * Soft mask of a graphics state entry (held only; no member is read).
 */

/// <summary>
/// Soft mask of a graphics state entry.
/// </summary>
internal sealed class SoftMask
{
}
