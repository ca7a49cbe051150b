/*
 * Kinds of cross-reference entry: an object at a byte offset (Normal), a free number (Free), or an
 * object packed inside an object stream (Packed).
 */

/// <summary>
/// Kinds of cross-reference entry.
/// </summary>
internal enum EntryKind
{
	Normal,
	Free,
	Packed,
}
