/*
 * Signature handler kept by a signing record (held only; no member is read).
 */

/// <summary>
/// Signature handler kept by a signing record.
/// </summary>
internal sealed class SignatureHandler
{
}
