/*
 * Abstract drawable component base: keeps the font it is drawn with and, where given, the layout
 * node it belongs to or the bounds it is placed in. ComponentBase derives from it and ScaledSource
 * places one at a position with scales.
 */
internal abstract class dlq
{
	private FontBase font;

	private BrushBase node;

	private Rect bounds;

	protected dlq()
	{
	}

	protected dlq(FontBase font)
	{
		this.font = font;
	}

	protected dlq(FontBase font, BrushBase node)
		: this(font)
	{
		this.node = node;
	}

	protected dlq(FontBase font, Rect bounds)
		: this(font)
	{
		this.bounds = bounds;
	}
}
