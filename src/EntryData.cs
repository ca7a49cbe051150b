/*
 * EntryData: the region-of-interest mask of one subband of a tile-component, kept by an
 * OccurrenceTable per component: the subband's place in the wavelet domain (subbands side by side,
 * low-pass first) and on its own sample grid, the rectangles of its coefficients that reach into a
 * region of interest, and for a subband that divides further the masks of its four parts.
 */
internal sealed class EntryData
{
	/// <summary>The subband's upper-left corner in the wavelet domain, and its size.</summary>
	internal int X, Y, Width, Height;

	/// <summary>The subband's upper-left corner on its own sample grid.</summary>
	internal int CanvasX, CanvasY;

	/// <summary>Per region: its first and last column and row on the subband's sample grid (empty when first > last).</summary>
	internal int[] Left, Top, Right, Bottom;

	/// <summary>The masks of the low-low, high-low, low-high and high-high parts, or null for a leaf.</summary>
	internal EntryData[] Children;

	/// <summary>
	/// The mask of a subband and, through the filters' synthesis supports, of its parts: a
	/// coefficient is in a region when a sample it reconstructs is.
	/// </summary>
	internal EntryData(BoxBase band, int x, int y, int[] left, int[] top, int[] right, int[] bottom)
	{
		X = x;
		Y = y;
		Width = band.Width;
		Height = band.Height;
		CanvasX = band.X;
		CanvasY = band.Y;
		Left = left;
		Top = top;
		Right = right;
		Bottom = bottom;
		LayoutBox box = band as LayoutBox;
		if (box == null || box.FirstChild == null)
		{
			return;
		}
		int n = left.Length;
		int[][] bounds = new int[8][];
		for (int i = 0; i < 8; i++)
		{
			bounds[i] = new int[n];
		}
		int[] h = Supports(band.OpenPrimitives, band.Kind), v = Supports(band.ClosePrimitives, band.Kind);
		for (int r = 0; r < n; r++)
		{
			// Low-pass coefficient k sits at 2k and reaches from 2k - lowNeg to 2k + lowPos; high-pass
			// coefficient k sits at 2k + 1 and reaches from 2k + 1 - highNeg to 2k + 1 + highPos.
			bounds[0][r] = -((h[1] - left[r]) >> 1);
			bounds[1][r] = (right[r] + h[0]) >> 1;
			bounds[2][r] = -((h[3] + 1 - left[r]) >> 1);
			bounds[3][r] = (right[r] - 1 + h[2]) >> 1;
			bounds[4][r] = -((v[1] - top[r]) >> 1);
			bounds[5][r] = (bottom[r] + v[0]) >> 1;
			bounds[6][r] = -((v[3] + 1 - top[r]) >> 1);
			bounds[7][r] = (bottom[r] - 1 + v[2]) >> 1;
		}
		Children = new EntryData[4];
		LayoutBox part = box.FirstChild;
		for (int i = 0; i < 4 && part != null; i++, part = part.NextSibling)
		{
			int hx = (i & 1) * 2, vy = 4 + (i >> 1) * 2;
			int px = x + ((i & 1) == 0 ? 0 : box.FirstChild.Width), py = y + ((i >> 1) == 0 ? 0 : box.FirstChild.Height);
			Children[i] = new EntryData(part, px, py, Clip(bounds[hx], part.X, part.X + part.Width), Clip(bounds[vy], part.Y, part.Y + part.Height), Clip(bounds[hx + 1], part.X - 1, part.X + part.Width - 1), Clip(bounds[vy + 1], part.Y - 1, part.Y + part.Height - 1));
		}
	}

	/// <summary>The synthesis supports (low before, low after, high before, high after) of the filter of a level.</summary>
	private static int[] Supports(DrawingPrimitive[] filters, int level)
	{
		DrawingSurface filter = filters == null || filters.Length == 0 ? null : filters[System.Math.Max(0, System.Math.Min(level, filters.Length) - 1)] as DrawingSurface;
		return filter == null ? new int[4] : new[] { filter.Variant(), filter.StyleCode(), filter.Weight(), filter.Tracking() };
	}

	/// <summary>The values held between min and max (a bound beyond the subband leaves its range empty).</summary>
	private static int[] Clip(int[] values, int min, int max)
	{
		int[] result = new int[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = System.Math.Min(System.Math.Max(values[i], min), max);
		}
		return result;
	}

	/// <summary>The mask of the leaf subband that holds the wavelet-domain point (x, y).</summary>
	internal EntryData Find(int x, int y)
	{
		EntryData mask = this;
		while (mask.Children != null)
		{
			EntryData high = mask.Children[3];
			mask = mask.Children[(x >= high.X ? 1 : 0) + (y >= high.Y ? 2 : 0)];
		}
		return mask;
	}
}
