/*
 * LayoutLookupBase: the base of an OpenType layout lookup (DeferredItems, ShapeList, SlotTable). It keeps the
 * table (ListHost) the lookup was read from, the lookup's index in that table and the file offsets
 * of its subtables; ReadSubtables, called last by each subclass constructor once its
 * own lists exist, visits the subtables in order.
 */
internal abstract class LayoutLookupBase
{
	protected readonly ListHost host;

	protected readonly int index;

	/// <summary>
	/// File offsets of the lookup's subtables.
	/// </summary>
	protected readonly int[] offsets;

	protected LayoutLookupBase(ListHost host, int index, int[] offsets)
	{
		this.host = host;
		this.index = index;
		this.offsets = offsets;
	}

	/// <summary>
	/// Reads each subtable of the lookup, in file order.
	/// </summary>
	protected void ReadSubtables()
	{
		foreach (int subtable in offsets)
		{
			ReadSubtable(subtable);
		}
	}

	/// <summary>
	/// Reads the subtable at the given file offset; a lookup kind whose subtables it reads
	/// overrides this (none of the first commit's subclasses keeps its reader).
	/// </summary>
	protected virtual void ReadSubtable(int subtable)
	{
	}
}
