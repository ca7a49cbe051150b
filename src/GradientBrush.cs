/// <summary>
/// A brush holding a start color and an end color given at construction.
/// </summary>
internal sealed class GradientBrush : dme
{
	private ColorValue startColor;

	private ColorValue endColor;

	public GradientBrush(ColorValue start, ColorValue end)
	{
		endColor = end;
		startColor = start;
	}
}
