/*
 * TileBuffer: the inverse wavelet transform stage of the JPEG 2000 decoder. It reads the dequantized
 * subbands of each component of the current tile from its source (ISubbandCoefficientSource), rebuilds the
 * tile-component up to the resolution level asked for (Paint) with the 5/3 or 9/7 lifting filter
 * (LiftingFilter.Synthesize), and hands out blocks of it with the geometry of that level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class TileBuffer : ReadableSourceBase
{
	private int position;

	private ISubbandCoefficientSource renderContext;

	private int columnCount;

	private SampleBlockBase[] records;

	private int[] counts;

	private Dictionary<int, bool[]> masks = new Dictionary<int, bool[]>();

	#region PreBuild

	internal TileBuffer(ISubbandCoefficientSource context, RenderTargetSet targets) : base(context, targets)
	{
		renderContext = context;
		// Both arrays take the same length from the container, so records and counts are indexed
		// together. The context must be a IMultiResolutionImageData, or the cast throws.
		int size = ((IMultiResolutionImageData)context).GetComponentCount();
		records = new SampleBlockBase[size];
		counts = new int[size];
	}
	#endregion

	/// <summary>
	/// Sets the resolution level to decode (0 the lowest, up to the decomposition levels that every
	/// tile-component has).
	/// </summary>
	public override void Paint(int pageIndex)
	{
		if (pageIndex < 0 || pageIndex > length)
		{
			throw new ArgumentOutOfRangeException(nameof(pageIndex));
		}
		start = pageIndex;
	}

	/// <summary>
	/// Whether a tile-component is rebuilt with the reversible 5/3 filter (else the 9/7 filter);
	/// the flags of a tile are read from the source once.
	/// </summary>
	public override bool IsInRange(int tile, int component)
	{
		bool[] reversible;
		if (!masks.TryGetValue(tile, out reversible))
		{
			reversible = new bool[records.Length];
			for (int c = 0; c < reversible.Length; c++)
			{
				reversible[c] = renderContext.IsReversible(tile, c);
			}
			masks[tile] = reversible;
		}
		return reversible[component];
	}

	/// <summary>
	/// The decomposition levels of a component in the current tile.
	/// </summary>
	public override int GetNext(int component)
	{
		Sync();
		return counts[component];
	}

	/// <summary>
	/// The resolution level of a component that the decoded level gives: its decomposition levels
	/// less the levels dropped.
	/// </summary>
	public override int GetPrevious(int component)
	{
		return GetNext(component) - (length - start);
	}

	/// <summary>
	/// The geometry at the decoded level: the source's full-resolution coordinates divided by 2 for
	/// every level dropped, rounded up (ISO/IEC 15444-1, B.5).
	/// </summary>
	public override int GetWidth()
	{
		int x = renderContext.GetOriginX();
		return Ceil(x + renderContext.GetWidth(), length - start) - Ceil(x, length - start);
	}

	public override int GetHeight()
	{
		int y = renderContext.GetOriginY();
		return Ceil(y + renderContext.GetHeight(), length - start) - Ceil(y, length - start);
	}

	public override int GetTileWidth(int component)
	{
		int x = renderContext.GetPaddingX(component);
		return Ceil(x + renderContext.GetTileWidth(component), length - start) - Ceil(x, length - start);
	}

	public override int GetTileHeight(int component)
	{
		int y = renderContext.GetPaddingY(component);
		return Ceil(y + renderContext.GetTileHeight(component), length - start) - Ceil(y, length - start);
	}

	public override int GetPaddingX(int component)
	{
		return Ceil(renderContext.GetPaddingX(component), length - start);
	}

	public override int GetPaddingY(int component)
	{
		return Ceil(renderContext.GetPaddingY(component), length - start);
	}

	public override int GetOriginX()
	{
		return Ceil(renderContext.GetOriginX(), length - start);
	}

	public override int GetOriginY()
	{
		return Ceil(renderContext.GetOriginY(), length - start);
	}

	public override int GetComponentCount()
	{
		return renderContext.GetComponentCount();
	}

	public override int GetDimensionCount()
	{
		return renderContext.GetDimensionCount();
	}

	/// <summary>
	/// The fractional bits of a component's samples: those of the source's coefficients.
	/// </summary>
	public override int ReadCount(int index)
	{
		return renderContext.ReadCount(index);
	}

	/// <summary>
	/// Points the block (x Code, y Width, within the tile-component) at the rebuilt samples of a
	/// component: its data is the whole tile-component, Count the first sample, Length the scan
	/// width.
	/// </summary>
	public override SampleBlockBase Transform(SampleBlockBase record, int index)
	{
		IntSampleBlock component = Component(index);
		record.GetKind(component.Data);
		record.Count = record.Width * component.Length + record.Code;
		record.Length = component.Length;
		record.IsValid = false;
		return record;
	}

	/// <summary>
	/// Copies the block (x Code, y Width, size Height by Offset) of a component's rebuilt samples
	/// into the block's own array (an IntSampleBlock), row by row from 0.
	/// </summary>
	public override SampleBlockBase Convert(SampleBlockBase record, int index)
	{
		IntSampleBlock component = Component(index);
		IntSampleBlock block = (IntSampleBlock)record;
		if (block.Data == null || block.Data.Length < record.Height * record.Offset)
		{
			block.GetKind(new int[record.Height * record.Offset]);
		}
		for (int j = 0; j < record.Offset; j++)
		{
			Array.Copy(component.Data, (record.Width + j) * component.Length + record.Code, block.Data, j * record.Height, record.Height);
		}
		record.Count = 0;
		record.Length = record.Height;
		record.IsValid = false;
		return record;
	}

	/// <summary>
	/// Follows the source's tile and the decoded level: on a change the rebuilt components are
	/// dropped. The decomposition levels come from the decomposition-level table.
	/// </summary>
	private void Sync()
	{
		int tile = renderContext.GetTileIndex();
		if (tile != position || columnCount != start)
		{
			Array.Clear(records, 0, records.Length);
			position = tile;
			columnCount = start;
		}
		for (int c = 0; c < counts.Length; c++)
		{
			counts[c] = (int)document.ColorBuffer.GetCellValue(tile, c);
		}
	}

	/// <summary>
	/// A component of the current tile rebuilt at the decoded level, made once.
	/// </summary>
	private IntSampleBlock Component(int component)
	{
		Sync();
		if (records[component] == null)
		{
			records[component] = Rebuild(component);
		}
		return (IntSampleBlock)records[component];
	}

	/// <summary>
	/// Starts from the LL subband and, for each resolution level up to the decoded one, places the
	/// HL, LH and HH subbands beside the image so far and runs the synthesis filter over every row
	/// and then every column (ISO/IEC 15444-1, F.3). The samples are rounded to ints at the end.
	/// </summary>
	private IntSampleBlock Rebuild(int component)
	{
		int levels = counts[component];
		int top = GetPrevious(component);
		int x0 = renderContext.GetPaddingX(component), y0 = renderContext.GetPaddingY(component);
		int x1 = x0 + renderContext.GetTileWidth(component), y1 = y0 + renderContext.GetTileHeight(component);
		int width = GetTileWidth(component), height = GetTileHeight(component);
		double[] plane = new double[width * height];
		LiftingFilter filter = new LiftingFilter(IsInRange(position, component));
		Place(plane, width, renderContext.GetSubband(component, 0, 0, new IntSampleBlock()), 0, 0);
		for (int r = 1; r <= top; r++)
		{
			int shift = levels - r;
			int u0 = Ceil(x0, shift), w = Ceil(x1, shift) - u0, lows = Ceil(x1, shift + 1) - Ceil(x0, shift + 1);
			int v0 = Ceil(y0, shift), h = Ceil(y1, shift) - v0, lowRows = Ceil(y1, shift + 1) - Ceil(y0, shift + 1);
			Place(plane, width, renderContext.GetSubband(component, r, 1, new IntSampleBlock()), lows, 0);
			Place(plane, width, renderContext.GetSubband(component, r, 2, new IntSampleBlock()), 0, lowRows);
			Place(plane, width, renderContext.GetSubband(component, r, 3, new IntSampleBlock()), lows, lowRows);
			for (int j = 0; j < h; j++)
			{
				Synthesize(filter, plane, j * width, 1, w, lows, u0 & 1);
			}
			for (int i = 0; i < w; i++)
			{
				Synthesize(filter, plane, i, width, h, lowRows, v0 & 1);
			}
		}
		int[] data = new int[plane.Length];
		for (int k = 0; k < data.Length; k++)
		{
			data[k] = (int)Math.Floor(plane[k] + 0.5);
		}
		IntSampleBlock result = new IntSampleBlock { Height = width, Offset = height, Length = width };
		result.GetKind(data);
		return result;
	}

	/// <summary>
	/// Copies a subband (size Height by Offset) into the plane at x, y.
	/// </summary>
	private static void Place(double[] plane, int width, SampleBlockBase band, int x, int y)
	{
		int[] data = ((IntSampleBlock)band).Data;
		for (int j = 0; j < band.Offset; j++)
		{
			for (int i = 0; i < band.Height; i++)
			{
				plane[(y + j) * width + x + i] = data[band.Count + j * band.Length + i];
			}
		}
	}

	/// <summary>
	/// One line of count samples from offset by step: the first lows are low-pass, the rest
	/// high-pass; they are interleaved by the parity of the line's first position and synthesized.
	/// </summary>
	private static void Synthesize(LiftingFilter filter, double[] plane, int offset, int step, int count, int lows, int parity)
	{
		double[] line = new double[count];
		int low = 0, high = lows;
		for (int k = 0; k < count; k++)
		{
			line[k] = plane[offset + step * ((k + parity) % 2 == 1 ? high++ : low++)];
		}
		filter.Synthesize(line, parity);
		for (int k = 0; k < count; k++)
		{
			plane[offset + step * k] = line[k];
		}
	}

	/// <summary>
	/// value / 2^shift rounded up.
	/// </summary>
	private static int Ceil(int value, int shift)
	{
		return value >= 0 ? (value + (1 << shift) - 1) >> shift : -((-value) >> shift);
	}
}

