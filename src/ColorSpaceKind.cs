/// <summary>
/// Color spaces: CalibratedRGB 0, SRGB 1, CMYK 2.
/// </summary>
internal enum ColorSpaceKind
{
	CalibratedRGB,
	SRGB,
	CMYK
}
