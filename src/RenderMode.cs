/*
 * Render mode returned by the HTML render settings (no member is named).
 */

/// <summary>
/// Render mode returned by the HTML render settings.
/// </summary>
internal enum RenderMode
{
}
