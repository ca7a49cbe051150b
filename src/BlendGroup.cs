/*
 * Transparency group of a graphics state entry (held only; no member is read).
 */

/// <summary>
/// Transparency group of a graphics state entry.
/// </summary>
internal sealed class BlendGroup
{
}
