/// <summary>
/// Bordered shape with fill and stroke flags, a border width and a position that starts empty.
/// </summary>
internal sealed class StyleOptions : BorderedShape
{
	private bool isFilled;

	private bool isStroked;

	private float borderWidth;

	internal Rect position = Rect.Empty;

	public StyleOptions(PropertyBag properties)
		: base(properties)
	{
	}

	public StyleOptions()
	{
	}
}
