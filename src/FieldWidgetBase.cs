/*
 * FieldWidgetBase: the base of the form field widgets (FieldWidget, WidgetWithOptions). It keeps the
 * layout engine, page number, index, bounds, name and visibility its subclasses pass in; no other
 * member of it is used in this code.
 */
internal abstract class FieldWidgetBase
{
	protected readonly ContentGraphics engine;

	protected readonly int pageNumber;

	protected readonly int index;

	protected readonly Rect bounds;

	protected readonly string name;

	protected readonly bool visible;

	protected FieldWidgetBase(ContentGraphics engine, int pageNumber, int index, Rect bounds, string name, bool visible)
	{
		this.engine = engine;
		this.pageNumber = pageNumber;
		this.index = index;
		this.bounds = bounds;
		this.name = name;
		this.visible = visible;
	}
}
