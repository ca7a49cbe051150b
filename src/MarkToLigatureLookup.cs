/*
 * MarkToLigatureLookup: a mark-to-ligature attachment lookup (positioning type 5). It creates an empty Catalog
 * list (one per subtable), then reads the subtables after the base constructor has run; a mark
 * attaches to the last component of the ligature before it.
 */
using System.Collections.Generic;

internal sealed class MarkToLigatureLookup : ActionBase
{
	private readonly IList<Catalog> tableElements;

	internal MarkToLigatureLookup(LayoutBlockBase block, int index, int[] indices) : base(block, index, indices)
	{
		tableElements = new List<Catalog>();
		ReadSubtables();
	}

	protected override void ReadSubtable(int offset)
	{
		tableElements.Add(ReadMarks(offset));
	}

	internal override bool TryAccept(SegmentList segments)
	{
		return AcceptMark(segments, tableElements);
	}

	internal override void Apply(int index)
	{
		AttachMark(index);
	}
}
