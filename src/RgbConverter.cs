/*
 * A device colour space (DeviceRGB, DeviceCMYK or DeviceGray) chosen by the document's ColorSpace;
 * kgb gives its PDF name, which ColorFill uses to tell how many components a colour has.
 */

/// <summary>
/// A PDF device colour space.
/// </summary>
internal sealed class RgbConverter : ColorSpaceBase
{
	private readonly ColorSpace colorSpace;

	internal RgbConverter(ColorSpace colorSpace)
	{
		this.colorSpace = colorSpace;
	}

	/// <summary>
	/// The PDF name of this device space.
	/// </summary>
	internal string kgb()
	{
		switch (colorSpace)
		{
			case ColorSpace.CMYK:
				return "DeviceCMYK";
			case ColorSpace.GrayScale:
				return "DeviceGray";
			default:
				return "DeviceRGB";
		}
	}
}
