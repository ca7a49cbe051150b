/*
 * WidgetAppearance: the appearance characteristics of a form field's widget (the /MK
 * dictionary): rotation (/R, a multiple of 90), border colour (/BC), background colour (/BG)
 * and the normal caption (/CA, the mark character of a check box or radio button).
 */
/// <summary>
/// Rotation and colours a widget is drawn with.
/// </summary>
internal sealed class WidgetAppearance
{
	private int rotation;

	private ColorValue borderColor = ColorValue.eul();

	private ColorValue backColor = ColorValue.eul();

	private string caption = string.Empty;

	internal int tyh()
	{
		return rotation;
	}

	internal void tyh(int angle)
	{
		rotation = angle;
	}

	internal void Apply(int angle)
	{
		rotation = angle;
	}

	internal ColorValue amvm()
	{
		return borderColor;
	}

	internal void tyh(ColorValue color)
	{
		borderColor = color;
	}

	internal void Apply(ColorValue color)
	{
		borderColor = color;
	}

	internal ColorValue tyi()
	{
		return backColor;
	}

	internal void tyi(ColorValue color)
	{
		backColor = color;
	}

	internal void tyh(string normalCaption)
	{
		caption = normalCaption;
	}

	internal void SetCaption(string normalCaption)
	{
		caption = normalCaption;
	}
}
