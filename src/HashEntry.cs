/*
 * Entry of a hash table section (held only; no member is read).
 */

/// <summary>
/// Entry of a hash table section.
/// </summary>
internal sealed class HashEntry
{
}
