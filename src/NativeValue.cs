/*
 * Value of a native table entry (held only; no member is read).
 */

/// <summary>
/// Value of a native table entry.
/// </summary>
internal sealed class NativeValue
{
}
