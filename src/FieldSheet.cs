/*
 * FieldSheet: a mark-to-mark attachment lookup (positioning type 6). It passes its arguments to the
 * base constructor, then creates an empty catalog list (one per subtable) before reading the
 * subtables; a mark attaches to the mark before it.
 */
using System.Collections.Generic;

internal sealed class FieldSheet : ActionBase
{
	private readonly IList<Catalog> catalogs;

	internal FieldSheet(LayoutBlockBase owner, int position, int[] values)
		: base(owner, position, values)
	{
		catalogs = new List<Catalog>();
		ReadSubtables();
	}

	protected override void ReadSubtable(int offset)
	{
		catalogs.Add(ReadMarks(offset));
	}

	internal override bool TryAccept(SegmentList segments)
	{
		return AcceptMark(segments, catalogs);
	}

	internal override void Apply(int index)
	{
		AttachMark(index);
	}
}
