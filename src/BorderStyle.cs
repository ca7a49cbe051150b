/*
 * The border of an annotation: corner radii, width and dash pattern. Moved out of Form.cs, which
 * is not compiled yet; pxu and pxw added.
 */
internal sealed partial class BorderStyle : ColumnSpecBase
{
	private float horizontalRadius;

	private float verticalRadius;

	private float width = 1f;

	private ValueList dashPattern = new ValueList();

	/// <summary>
	/// Field initializers run first, so pxu receives width 1 and radii of 0.
	/// </summary>
	public BorderStyle()
	{
		pxu(width, horizontalRadius, verticalRadius);
	}

	public BorderStyle(float borderWidth)
	{
		pxu(borderWidth, horizontalRadius, verticalRadius);
		// Only this constructor also calls pxw with the width after pxu.
		pxw(borderWidth);
	}

	public BorderStyle(float borderWidth, float horizontal, float vertical)
	{
		pxu(borderWidth, horizontal, vertical);
	}

	/// <summary>
	/// Sets the width and the horizontal and vertical corner radii.
	/// </summary>
	internal void pxu(float borderWidth, float horizontal, float vertical)
	{
		width = borderWidth;
		horizontalRadius = horizontal;
		verticalRadius = vertical;
	}

	internal void pxw(float borderWidth)
	{
		width = borderWidth;
	}
}
