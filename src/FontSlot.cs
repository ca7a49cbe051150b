/*
 * The text style of one entry kind of a table-of-contents legend (its title, its entries, each
 * level): the font, the text colour and the padding around the text. A new slot holds none of
 * them; FontLegend sets them one by one.
 */

/// <summary>
/// Font, colour and padding of one kind of legend entry.
/// </summary>
internal sealed class FontSlot
{
	private FontBase font;

	private ColorValue color;

	private Thickness padding;

	internal void SetFont(FontBase value)
	{
		font = value;
	}

	internal void SetColor(ColorValue value)
	{
		color = value;
	}

	internal void SetPadding(Thickness value)
	{
		padding = value;
	}
}
