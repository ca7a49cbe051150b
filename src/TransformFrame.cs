/// <summary>
/// Mutable set of drawing values: a width, six color-like Matrix2D2 slots plus an icon one, and a
/// rotation. Opacity starts at 100 and both scales at 1; all other fields start at zero or null.
/// </summary>
internal sealed class TransformFrame
{
	internal float Width;

	private string label;

	private float valueA;

	private float valueB;

	private float valueC;

	private float valueD;

	internal Matrix2D2 FillColor;

	internal Matrix2D2 StrokeColor;

	internal Matrix2D2 TextColor;

	internal Matrix2D2 BackgroundColor;

	internal Matrix2D2 BorderColor;

	internal Matrix2D2 ShadowColor;

	internal int Rotation;

	internal Matrix2D2 IconColor;

	internal float Opacity = 100f;

	internal float ScaleX = 1f;

	internal float ScaleY = 1f;

	/// <summary>
	/// <b>Initializes a new instance of the TransformFrame class.</b>
	/// </summary>
	internal TransformFrame()
	{
	}
}
