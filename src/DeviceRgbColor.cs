/*
 * DeviceRgbColor: a DeviceRGB colour, its red, green and blue components on the 0..255 scale.
 */

/// <summary>
/// A colour in DeviceRGB.
/// </summary>
internal sealed class DeviceRgbColor : ColorSpaceValueBase
{
	private readonly double red;

	private readonly double green;

	private readonly double blue;

	internal DeviceRgbColor(double red, double green, double blue) : base(new RgbConverter(ColorSpace.RGB))
	{
		this.red = red;
		this.green = green;
		this.blue = blue;
	}

	/// <summary>
	/// Red, 0..255.
	/// </summary>
	internal double GetRed()
	{
		return red;
	}

	/// <summary>
	/// Green, 0..255.
	/// </summary>
	internal double GetGreen()
	{
		return green;
	}

	/// <summary>
	/// Blue, 0..255.
	/// </summary>
	internal double GetBlue()
	{
		return blue;
	}
}
