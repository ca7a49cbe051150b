/*
 * afd: a CIE-based three-component colour space (read like RGB by ColorFill).
 */

/// <summary>
/// A three-component CIE-based colour space.
/// </summary>
internal sealed class afd : ColorSpaceBase
{
}
