/*
 * Reference to a page kept by records and form fields (held only; no member is read).
 */

/// <summary>
/// Reference to a page kept by records and form fields.
/// </summary>
internal sealed class PageReference
{
}
