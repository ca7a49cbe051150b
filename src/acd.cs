/*
 * The settings record of a loaded document (LoadedPdfDocument; held only, no member is read).
 */

/// <summary>
/// Settings of a loaded document.
/// </summary>
internal sealed class acd
{
}
