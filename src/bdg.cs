/*
 * A saved drawing state, kept on a render state's stack and as a transform holder's source (held
 * only; no member is read).
 */

/// <summary>
/// A saved drawing state.
/// </summary>
internal sealed class bdg
{
}
