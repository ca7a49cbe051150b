/*
 * A solid colour brush: the layout node that fills an area with one colour (a widget's background,
 * border or text colour; a loader's default node). It has no geometry of its own.
 */
internal sealed class SolidColorBrush : BrushBase
{
	private readonly ColorValue color;

	internal SolidColorBrush(ColorValue color)
	{
		this.color = color;
	}

	internal ColorValue GetColor()
	{
		return color;
	}

	/// <summary>
	/// Whether the brush changes the fill its parent brush set: false under a brush of the same
	/// colour, or for a transparent colour.
	/// </summary>
	internal override bool Layout(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace)
	{
		SolidColorBrush same = parent as SolidColorBrush;
		return color.GetAlpha() != 0 && (same == null || !same.color.Equals(color));
	}

	internal override bool LayoutWithFlags(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether, bool isLast)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithBreak(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithOptions(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	/// <summary>
	/// A solid colour covers any area as it is: nothing to place.
	/// </summary>
	internal override void Arrange(object area)
	{
	}

	public override BrushBase Clone()
	{
		return new SolidColorBrush(color);
	}
}
