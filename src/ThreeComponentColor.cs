/*
 * ThreeComponentColor: a three-component colour in a colour space of its own (a CIE-based space), components on
 * the 0..255 scale in red, green, blue order: GetRed, GetGreen, GetBlue.
 */

/// <summary>
/// A three-component colour.
/// </summary>
internal sealed class ThreeComponentColor : ColorSpaceValueBase
{
	private readonly double first;

	private readonly double second;

	private readonly double third;

	internal ThreeComponentColor(ColorSpaceBase colorSpace, double first, double second, double third) : base(colorSpace)
	{
		this.first = first;
		this.second = second;
		this.third = third;
	}

	/// <summary>
	/// The first component (red).
	/// </summary>
	internal double GetRed()
	{
		return first;
	}

	/// <summary>
	/// The second component (green).
	/// </summary>
	internal double GetGreen()
	{
		return second;
	}

	/// <summary>
	/// The third component (blue).
	/// </summary>
	internal double GetBlue()
	{
		return third;
	}
}
