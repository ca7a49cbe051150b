/*
 * Drawing context kept by a text block (held only; no member is read).
 */

/// <summary>
/// Drawing context kept by a text block.
/// </summary>
internal sealed class DrawingContext
{
}
