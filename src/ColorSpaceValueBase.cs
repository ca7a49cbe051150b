/*
 * ColorSpaceValueBase: the base of a colour given in a PDF colour space (RGB, gray and three-component colours,
 * a colour with free components, an alpha), as ColorFill takes it; ColorFill picks the conversion
 * to a ColorValue by the concrete type.
 */

/// <summary>
/// A colour in a PDF colour space.
/// </summary>
internal abstract class ColorSpaceValueBase
{
	private readonly ColorSpaceBase colorSpace;

	protected ColorSpaceValueBase(ColorSpaceBase colorSpace)
	{
		this.colorSpace = colorSpace;
	}

	/// <summary>
	/// The colour space the colour is given in.
	/// </summary>
	internal ColorSpaceBase GetColorSpace()
	{
		return colorSpace;
	}
}
