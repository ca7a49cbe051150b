/*
 * Common base of the colour-space objects that page content and images refer to: the device
 * spaces (RgbConverter), the CIE-based XyzColorSpace, the indexed ColorImageSource and
 * AnimationController.
 */

/// <summary>
/// Base of the PDF colour-space objects.
/// </summary>
internal abstract class ColorSpaceBase
{
	protected ColorSpaceBase()
	{
	}

	/// <summary>
	/// The space whose components a colour in this space carries (ColorFill reads them by its
	/// type): the space itself.
	/// </summary>
	internal ColorSpaceBase GetComponentSpace()
	{
		return this;
	}
}
