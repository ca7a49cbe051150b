/*
 * DeviceGrayColor: a DeviceGray colour, its gray level 0 (black) to 1 (white).
 */

/// <summary>
/// A colour in DeviceGray.
/// </summary>
internal sealed class DeviceGrayColor : ColorSpaceValueBase
{
	private readonly double level;

	internal DeviceGrayColor(double level) : base(new RgbConverter(ColorSpace.GrayScale))
	{
		this.level = level;
	}

	/// <summary>
	/// The gray level, 0..1.
	/// </summary>
	internal double GetGrayLevel()
	{
		return level;
	}
}
