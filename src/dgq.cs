/*
 * dgq: the tag of the owner of a curve point (EcPointBase.ownerTag); no code sets or reads
 * one yet.
 */

/// <summary>
/// Owner tag of a curve point.
/// </summary>
internal sealed class dgq
{
}
