/*
 * RevocationStatus: what a revocation check found for a certificate: not revoked, or revoked.
 */

/// <summary>
/// Result of a revocation check (a check that found nothing gives no status).
/// </summary>
internal enum RevocationStatus
{
	Good,
	Revoked,
}
