/*
 * BorderFormat: an annotation's border style (the /BS dictionary): line width (/W), style (/S)
 * and dash pattern (/D). Annotations store it in their dictionary as the object it stands for;
 * a widget's style keeps one as its WidgetBorder.
 */
/// <summary>
/// Border style of an annotation, with the PDF defaults: width 1, solid, dash [3].
/// </summary>
internal sealed class BorderFormat : ColumnSpecBase
{
	internal float Width = 1f;

	internal BorderLineStyle Style = BorderLineStyle.Solid;

	internal float[] Dash = { 3f };

	internal float GetWidth()
	{
		return Width;
	}

	internal void SetWidth(float width)
	{
		Width = width;
	}

	internal BorderLineStyle GetStyle()
	{
		return Style;
	}

	internal void SetStyle(BorderLineStyle style)
	{
		Style = style;
	}
}
