/*
 * The filters of a byte stream container (held only; no member is read).
 */

/// <summary>
/// The filters of a byte stream container.
/// </summary>
internal sealed class FilterList
{
}
