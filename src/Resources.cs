/*
 * Resources of a page or content (held only; no member is read).
 */

/// <summary>
/// Resources of a page or content.
/// </summary>
internal sealed class Resources
{
}
