/*
 * Base of the HTML render settings.
 */

/// <summary>
/// Base of the HTML render settings.
/// </summary>
internal interface IRenderSettings
{
}
