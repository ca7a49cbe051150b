/*
 * StyleContainerBase: the base of PageStyle. It keeps the font and either the layout node or the
 * bounds that PageStyle's constructors forward; the parameterless constructor leaves them unset.
 */
internal abstract class StyleContainerBase
{
	private FontBase font;

	private BrushBase node;

	private Rect bounds;

	protected StyleContainerBase()
	{
	}

	protected StyleContainerBase(FontBase font)
	{
		this.font = font;
	}

	protected StyleContainerBase(FontBase font, BrushBase node)
	{
		this.font = font;
		this.node = node;
	}

	protected StyleContainerBase(FontBase font, Rect bounds)
	{
		this.font = font;
		this.bounds = bounds;
	}
}
