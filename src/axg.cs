/*
 * axg: a DeviceGray colour, its gray level 0 (black) to 1 (white).
 */

/// <summary>
/// A colour in DeviceGray.
/// </summary>
internal sealed class axg : aen
{
	private readonly double level;

	internal axg(double level) : base(new RgbConverter(ColorSpace.GrayScale))
	{
		this.level = level;
	}

	/// <summary>
	/// The gray level, 0..1.
	/// </summary>
	internal double nlc()
	{
		return level;
	}
}
