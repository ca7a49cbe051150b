/*
 * ExplicitTag: a tagged value read from BER with an indefinite length (as some signers write the
 * certificate and revocation sets of signed data). It is written back in DER.
 */

/// <summary>
/// BER tagged value.
/// </summary>
internal sealed class ExplicitTag : ContextValue
{
	internal ExplicitTag(bool isExplicit, int tag, IdentifiedValue value) : base(isExplicit, tag, value)
	{
	}
}
