/*
 * bfy: further details of a certificate kept with CertificateInfo.details; no code sets or reads
 * any yet.
 */

/// <summary>
/// Additional certificate details.
/// </summary>
internal sealed class bfy
{
}
