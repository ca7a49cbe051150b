/*
 * BoxElement: base of the box elements (ScaledPadding, ScaledPage): a rectangle given as left,
 * top, width and height or as a Rect, an optional fill and the layout node the box is attached to.
 * The constructors that take a fill and a parent set the fill before attaching, as ScaledPage does.
 */
internal abstract class BoxElement
{
	private Rect bounds;
	private ColorFill fill;
	private BrushBase parent;

	protected BoxElement(float left, float top, float width, float height)
		: this(new Rect(left, top, width, height))
	{
	}

	protected BoxElement(Rect location)
	{
		bounds = location;
	}

	protected BoxElement(ColorFill fill, BrushBase parent, float left, float top, float width, float height)
		: this(left, top, width, height)
	{
		SetFill(fill);
		AttachTo(parent);
	}

	protected BoxElement(ColorFill fill, BrushBase parent, Rect location)
		: this(location)
	{
		SetFill(fill);
		AttachTo(parent);
	}

	/// <summary>
	/// Sets the fill the box is painted with.
	/// </summary>
	protected void SetFill(ColorFill fill)
	{
		this.fill = fill;
	}

	/// <summary>
	/// Records the layout node the box belongs to.
	/// </summary>
	protected void AttachTo(BrushBase parent)
	{
		this.parent = parent;
	}
}
