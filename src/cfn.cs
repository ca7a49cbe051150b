/*
 * The owner a stream wrapper keeps (held only; no member is read).
 */

/// <summary>
/// The owner a stream wrapper keeps.
/// </summary>
internal sealed class cfn
{
}
