/*
 * The border of an annotation: corner radii, width and dash pattern. Moved out of Form.cs, which
 * is not compiled yet; SetWidthAndRadii and SetWidth added.
 */
internal sealed partial class BorderStyle : ColumnSpecBase
{
	private float horizontalRadius;

	private float verticalRadius;

	private float width = 1f;

	private ValueList dashPattern = new ValueList();

	/// <summary>
	/// Field initializers run first, so SetWidthAndRadii receives width 1 and radii of 0.
	/// </summary>
	public BorderStyle()
	{
		SetWidthAndRadii(width, horizontalRadius, verticalRadius);
	}

	public BorderStyle(float borderWidth)
	{
		SetWidthAndRadii(borderWidth, horizontalRadius, verticalRadius);
		// Only this constructor also calls SetWidth with the width after SetWidthAndRadii.
		SetWidth(borderWidth);
	}

	public BorderStyle(float borderWidth, float horizontal, float vertical)
	{
		SetWidthAndRadii(borderWidth, horizontal, vertical);
	}

	/// <summary>
	/// Sets the width and the horizontal and vertical corner radii.
	/// </summary>
	internal void SetWidthAndRadii(float borderWidth, float horizontal, float vertical)
	{
		width = borderWidth;
		horizontalRadius = horizontal;
		verticalRadius = vertical;
	}

	internal void SetWidth(float borderWidth)
	{
		width = borderWidth;
	}
}
