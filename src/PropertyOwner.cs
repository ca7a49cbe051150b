/*
 * Object whose properties a property accessor sets and reads (no member is read).
 */

/// <summary>
/// Object whose properties a property accessor sets and reads.
/// </summary>
internal sealed class PropertyOwner
{
}
