/*
 * CieGrayColorSpace: a CIE-based gray colour space (one component per colour, as ColorFill reads it).
 */

/// <summary>
/// A one-component CIE-based colour space.
/// </summary>
internal sealed class CieGrayColorSpace : ColorSpaceBase
{
}
