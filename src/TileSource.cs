/*
 * Source of image tiles (held only; no member is read).
 */

/// <summary>
/// Source of image tiles.
/// </summary>
internal sealed class TileSource
{
}
