/*
 * CffIndex: a compact-font (CFF) INDEX read from its owner's bytes at an offset: a Card16 count, an
 * OffSize byte, count + 1 offsets (relative to the byte before the item data) and the items.
 */

/// <summary>
/// A CFF INDEX: the offsets of its items in the owner's bytes.
/// </summary>
internal class CffIndex : PaintOperation
{
	private int[] starts = new int[1];

	private int end;

	public CffIndex(OwnerControl owner, long offset) : base(owner, offset)
	{
	}

	public override void Execute(PaintContext context)
	{
		int count = context.ReadUInt16();
		starts = new int[count + 1];
		if (count == 0)
		{
			// An empty INDEX is the count alone.
			starts[0] = context.Position;
			end = context.Position;
			return;
		}
		int offSize = context.ReadByte();
		for (int i = 0; i <= count; i++)
		{
			starts[i] = context.ReadOffset(offSize);
		}
		int origin = context.Position - 1;
		for (int i = 0; i <= count; i++)
		{
			starts[i] += origin;
		}
		end = starts[count];
	}

	internal int Count => starts.Length - 1;

	/// <summary>The offset just past the INDEX (where the next structure starts).</summary>
	internal int End => end;

	internal int ItemOffset(int index)
	{
		return starts[index];
	}

	internal int ItemLength(int index)
	{
		return starts[index + 1] - starts[index];
	}

	internal byte[] GetItem(int index)
	{
		byte[] item = new byte[ItemLength(index)];
		System.Array.Copy(Owner.Data, starts[index], item, 0, item.Length);
		return item;
	}
}
