/// <summary>
/// Abstract PageStyle whose content type starts as dah.Numeric; each constructor passes its font,
/// layout node or bounds straight to PageStyle.
/// </summary>
internal abstract class NumericContentBase : PageStyle
{
	private dah contentType = dah.Numeric;

	public NumericContentBase()
	{
	}

	public NumericContentBase(FontBase font)
		: base(font)
	{
	}

	public NumericContentBase(FontBase font, BrushBase node)
		: base(font, node)
	{
	}

	public NumericContentBase(FontBase font, Rect bounds)
		: base(font, bounds)
	{
	}
}
