/*
 * Object held by a native handle wrapper (held only; no member is read).
 */

/// <summary>
/// Object held by a native handle wrapper.
/// </summary>
internal sealed class NativeObject
{
}
