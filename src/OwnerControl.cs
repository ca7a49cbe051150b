/*
 * The control that paint operations and binding pairs belong to (held only; no member is read).
 */

/// <summary>
/// The control that paint operations and binding pairs belong to.
/// </summary>
internal sealed class OwnerControl
{
}
