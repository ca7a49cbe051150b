/*
 * One optional-content layer of a loaded document (LoadedPdfDocument keeps a list; held only, no member is read).
 */

/// <summary>
/// An optional-content layer.
/// </summary>
internal sealed class bjm
{
}
