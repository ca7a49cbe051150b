/*
 * BorderFormat: an annotation's border style (the /BS dictionary): line width (/W), style (/S:
 * S solid, D dashed, B beveled, I inset, U underline) and dash pattern (/D). Annotations store it
 * in their dictionary as the object it stands for.
 */
/// <summary>
/// Border style of an annotation, with the PDF defaults: width 1, solid, dash [3].
/// </summary>
internal sealed class BorderFormat : ColumnSpecBase
{
	internal float Width = 1f;

	internal string Style = "S";

	internal float[] Dash = { 3f };
}
