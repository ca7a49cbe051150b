/*
 * AlphaColor: an alpha on the 0..255 scale; as a ColorFill source it only sets the colour's alpha.
 */

/// <summary>
/// An alpha value.
/// </summary>
internal sealed class AlphaColor : ColorSpaceValueBase
{
	private readonly int alpha;

	internal AlphaColor(ColorSpaceBase colorSpace, int alpha) : base(colorSpace)
	{
		this.alpha = alpha;
	}

	/// <summary>
	/// The alpha, 0..255.
	/// </summary>
	internal int GetAlpha()
	{
		return alpha;
	}
}
