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

	private ColorValue borderColor = ColorValue.CreateEmpty();

	private ColorValue backColor = ColorValue.CreateEmpty();

	private string caption = string.Empty;

	internal int GetRotation()
	{
		return rotation;
	}

	internal void Apply(int angle)
	{
		rotation = angle;
	}

	internal ColorValue GetBorderColor()
	{
		return borderColor;
	}

	internal void Apply(ColorValue color)
	{
		borderColor = color;
	}

	internal ColorValue GetBackColor()
	{
		return backColor;
	}

	internal void SetBackColor(ColorValue color)
	{
		backColor = color;
	}

	internal void SetCaption(string normalCaption)
	{
		caption = normalCaption;
	}
}
