/// <summary>
/// Base for drawable items that paint onto either a ContentGraphics or a DocumentRenderer, at a
/// given point or without one. Only the style sheet is created up front; the other fields keep
/// their defaults.
/// </summary>
internal abstract class PaintableBase
{
	private string name;
	private ColorValue color;
	private FloatPoint location;
	private StyleSheet styleSheet;
	private float size;
	private AssetIndex assets;
	private ColorValue secondaryColor;
	private byte[] data;

	public abstract void Draw(ContentGraphics engine);

	public abstract void Draw(ContentGraphics engine, FloatPoint point);

	public abstract void Draw(DocumentRenderer renderer, FloatPoint point);

	public abstract void Draw(DocumentRenderer renderer);

	public PaintableBase()
	{
		styleSheet = new StyleSheet();
	}

	/// <summary>
	/// The point the item is drawn at when none is given.
	/// </summary>
	internal FloatPoint GetLocation()
	{
		return location;
	}

	/// <summary>
	/// The colour the item is drawn in.
	/// </summary>
	internal ColorValue GetColor()
	{
		return color;
	}
}
