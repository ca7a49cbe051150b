/*
 * Callback settings handed to a configurable renderer (no member is read).
 */

/// <summary>
/// Callback settings handed to a configurable renderer.
/// </summary>
internal sealed class RenderCallback
{
}
