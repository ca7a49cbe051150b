/*
 * Action node that keeps its own list of child actions and runs one setup step after the base
 * constructor has taken the block, index and index array.
 */
using System.Collections.Generic;

internal sealed class NodeGroup : ActionBase
{
	private IList<ActionBase> children = new List<ActionBase>();

	/// <summary>
	/// Initializes a new instance of the NodeGroup class.
	/// </summary>
	/// <param name="block">The layout block.</param>
	/// <param name="index">The index.</param>
	/// <param name="indexes">The indexes.</param>
	internal NodeGroup(LayoutBlockBase block, int index, int[] indexes) : base(block, index, indexes)
	{
		ReadSubtables();
	}

	/// <summary>
	/// The child that accepted the last run.
	/// </summary>
	private ActionBase accepted;

	/// <summary>
	/// Reads an extension subtable (format, the lookup type it wraps and a 32-bit offset) and
	/// makes the wrapped lookup through the table.
	/// </summary>
	protected override void ReadSubtable(int offset)
	{
		BinaryTableReader reader = Reader;
		reader.Seek(offset + 2);
		int type = reader.ReadUInt16();
		int target = reader.ReadUInt16() << 16 | reader.ReadUInt16();
		ActionBase child = Block.CreateLookup(type, 0, new int[] { offset + target });
		if (child != null)
		{
			children.Add(child);
		}
	}

	internal override bool TryAccept(SegmentList segments)
	{
		accepted = null;
		foreach (ActionBase child in children)
		{
			child.Flag = Flag;
			if (child.TryAccept(segments))
			{
				accepted = child;
				return true;
			}
		}
		return false;
	}

	internal override void Apply(int index)
	{
		accepted.Apply(index);
	}
}
