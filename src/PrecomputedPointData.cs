/*
 * PrecomputedPointData: what a curve point keeps besides its coordinates (EcPointBase.attributes): values
 * worked out once to speed up later multiplications (ResourceSet holds precomputed multiples).
 */

/// <summary>
/// Base of the data precomputed for a curve point.
/// </summary>
internal class PrecomputedPointData
{
}
