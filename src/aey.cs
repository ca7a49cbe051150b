/*
 * The info record of a chunk (held only; no member is read).
 */

/// <summary>
/// The info record of a chunk.
/// </summary>
internal sealed class aey
{
}
