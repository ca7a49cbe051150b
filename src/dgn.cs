/*
 * The structure tree of a loaded document (LoadedPdfDocument; held only, no member is read).
 */

/// <summary>
/// A structure tree.
/// </summary>
internal sealed class dgn
{
}
