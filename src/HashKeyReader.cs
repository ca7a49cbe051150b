/*
 * Key reader of a hash table section (held only; no member is read).
 */

/// <summary>
/// Key reader of a hash table section.
/// </summary>
internal sealed class HashKeyReader
{
}
