/*
 * Reference to an object stream that packed objects come from (held and used as a key only; no
 * member is read).
 */

/// <summary>
/// Reference to an object stream.
/// </summary>
internal sealed class ObjectStreamRef
{
}
