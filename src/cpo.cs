/*
 * A loaded document's page-tree record, also listed by content groups (held only; no member is
 * read).
 */

/// <summary>
/// A page-tree record.
/// </summary>
internal sealed class cpo
{
}
