/*
 * ListFieldBase: the base of a contextual positioning subtable (ListWidgetInfo) of a font's layout
 * table (ListHost): it keeps the table and the subtable's offset.
 */
internal abstract class ListFieldBase
{
	protected readonly ListHost host;

	protected readonly int index;

	internal ListFieldBase(ListHost host, int index)
	{
		this.host = host;
		this.index = index;
	}
}
