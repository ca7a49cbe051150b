using System;

/// <summary>
/// Builds, for each position from 0 to size minus one, a count of how many ranges start there,
/// walking the ranges from last to first. Each range start must lie below size, or the increment
/// throws. For example, starts 2, 2 and 5 with size 6 give counts[2] = 2 and counts[5] = 1, with
/// every other count 0. The ranges are regions of interest of an image's components and the
/// counts how many each component has; Visit and TryVisit make the masks of rectangular regions
/// over a tile's subbands.
/// </summary>
internal sealed class OccurrenceTable : NodeVisitor
{
	public OccurrenceTable(ClipRange[] ranges, int size) : base(ranges, size)
	{
		int length = ranges.Length;
		this.counts = new int[size];
		this.entries = new EntryData[size];
		int i = length - 1;
		while (0 <= i)
		{
			this.counts[ranges[i].start]++;
			i--;
		}
	}

	public override string ToString()
	{
		return StringLookup.Get(-1029234802);
	}

	/// <summary>
	/// Makes the mask of one component's tile (box, the root of its subband tree): its rectangular
	/// regions (a range's top and right give the upper-left corner, bottom and left the width and
	/// height, in the order of that constructor's arguments) clipped to the tile, kept as first
	/// column, first row, last column and last row in offsets, order, positions and lengths, and
	/// the subband masks made from them. dirty tells whether any region meets the tile.
	/// </summary>
	internal override void Visit(BoxBase box, int magnitudeBits, int component)
	{
		int n = 0;
		offsets = new int[counts[component]];
		order = new int[counts[component]];
		positions = new int[counts[component]];
		lengths = new int[counts[component]];
		for (int i = items.Length - 1; i >= 0; i--)
		{
			ClipRange range = items[i];
			if (range.start != component || !range.isFull)
			{
				continue;
			}
			int x0 = Math.Max(range.top, box.X), y0 = Math.Max(range.right, box.Y);
			int x1 = Math.Min(range.top + range.bottom, box.X + box.Width) - 1, y1 = Math.Min(range.right + range.left, box.Y + box.Height) - 1;
			if (x0 > x1 || y0 > y1)
			{
				continue;
			}
			offsets[n] = x0;
			order[n] = y0;
			positions[n] = x1;
			lengths[n] = y1;
			n++;
		}
		Array.Resize(ref offsets, n);
		Array.Resize(ref order, n);
		Array.Resize(ref positions, n);
		Array.Resize(ref lengths, n);
		dirty = n > 0;
		entries[component] = new EntryData(box, 0, 0, offsets, order, positions, lengths);
	}

	/// <summary>
	/// Writes the mask of one code-block into its samples: magnitudeBits where a coefficient is in
	/// a region, 0 elsewhere. The block's upper-left corner in the wavelet domain is (Code, Width)
	/// and its size Height by Offset (SampleBlockBase's first four fields, in the order a block's
	/// corner and size are written). The tile's mask is made on the component's first call.
	/// Returns whether any region meets the tile; the samples are left alone when none does.
	/// </summary>
	internal override bool TryVisit(IntSampleBlock block, BoxBase box, int magnitudeBits, int component)
	{
		if (!visitedFlags[component])
		{
			Visit(box, magnitudeBits, component);
			visitedFlags[component] = true;
		}
		if (!dirty)
		{
			return false;
		}
		int x = block.Code, y = block.Width, w = block.Height, h = block.Offset;
		if (block.Data == null || block.Data.Length < w * h)
		{
			block.Data = new int[w * h];
		}
		Array.Clear(block.Data, 0, w * h);
		EntryData mask = entries[component].Find(x, y);
		for (int r = 0; r < mask.Left.Length; r++)
		{
			int x0 = Math.Max(mask.X + mask.Left[r] - mask.CanvasX, x) - x, x1 = Math.Min(mask.X + mask.Right[r] - mask.CanvasX, x + w - 1) - x;
			int y0 = Math.Max(mask.Y + mask.Top[r] - mask.CanvasY, y) - y, y1 = Math.Min(mask.Y + mask.Bottom[r] - mask.CanvasY, y + h - 1) - y;
			for (int row = y0; row <= y1; row++)
			{
				for (int column = x0; column <= x1; column++)
				{
					block.Data[row * w + column] = magnitudeBits;
				}
			}
		}
		return true;
	}

	private int[] offsets;

	private int[] order;

	private int[] positions;

	private int[] lengths;

	private int[] counts;

	private EntryData[] entries;
}
