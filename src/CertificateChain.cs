/*
 * Certificate chain kept by a signing record (held only; no member is read).
 */

/// <summary>
/// Certificate chain kept by a signing record.
/// </summary>
internal sealed class CertificateChain
{
}
