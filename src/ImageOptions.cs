/*
 * Image settings handed to a configurable renderer (no member is read).
 */

/// <summary>
/// Image settings handed to a configurable renderer.
/// </summary>
internal sealed class ImageOptions
{
}
