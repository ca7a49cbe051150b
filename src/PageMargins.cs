/*
 * Page margins returned by the HTML render settings (no member is read).
 */

/// <summary>
/// Page margins returned by the HTML render settings.
/// </summary>
internal sealed class PageMargins
{
}
