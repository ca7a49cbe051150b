/*
 * DecodeContext: the packet decoder of a StreamAnalyzer (ISO/IEC 15444-1, Annex B). It keeps the
 * coding styles of the code stream (component subsampling from SIZ, COD and COC segments of the
 * main header and of tile-part headers, also stored in the decomposition-level, layer and
 * progression tables of the render target set), lays out the resolution levels, precincts,
 * subbands and code-blocks of a tile-component, walks a tile's packets in its progression order
 * and decodes each packet header: inclusion and zero bit-plane tag trees, coding-pass counts,
 * Lblock and codeword-segment lengths, SOP and EPH markers. Progression changes (POC) and packed
 * packet headers (PPM, PPT) are not read.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class DecodeContext
{
	private readonly RenderTargetSet file;
	private readonly DataDecoder streamDictionary;
	private readonly BitStream streamReader;
	private readonly StreamAnalyzer analyzer;

	/// <summary>Component subsampling (XRsiz, YRsiz) from SIZ.</summary>
	private int[] subX, subY;

	/// <summary>Coding styles by tile (-1 main header) and component (-1 for COD).</summary>
	private readonly Dictionary<long, Style> styles = new Dictionary<long, Style>();

	/// <summary>A progression change (POC) or packed packet headers (PPM, PPT) were met.</summary>
	private bool unreadable;

	/// <summary>Per tile, per component and resolution level: the layout of the code-blocks.</summary>
	private readonly Dictionary<int, Level[][]> layouts = new Dictionary<int, Level[][]>();

	private sealed class Style
	{
		internal int Levels, BlockWidth, BlockHeight, BlockStyle, Order, Layers;
		internal bool Sop, Eph;
		internal int[] PrecinctWidth, PrecinctHeight;

		internal Style Copy() => (Style)MemberwiseClone();
	}

	private sealed class Level
	{
		internal int PrecinctWidth, PrecinctHeight, PrecinctColumns, PrecinctRows, FirstPrecinctX, FirstPrecinctY;
		internal Band[] Bands;
		internal Precinct[] Precincts;
	}

	private sealed class Band
	{
		internal int X0, Y0, X1, Y1, BlockWidth, BlockHeight, FirstColumn, FirstRow, Columns, Rows;
		internal Frame[] Blocks;
	}

	private sealed class Precinct
	{
		internal int[][] Blocks;
		internal TagTree[] Inclusion, ZeroPlanes;

		/// <summary>The precinct's upper-left corner on the reference grid (B.12.1.3).</summary>
		internal int X, Y;
	}

	/// <summary>
	/// Reads the main header's SIZ, COD and COC segments. Truncation (packedHeaders) and the quit
	/// mode are applied by the analyzer, which hands each tile's byte limit to ReadTile.
	/// </summary>
	internal DecodeContext(RenderTargetSet file, DataDecoder streamDictionary, BitStream streamReader, StreamAnalyzer analyzer, bool packedHeaders, int mode)
	{
		this.file = file;
		this.streamDictionary = streamDictionary;
		this.streamReader = streamReader;
		this.analyzer = analyzer;
		// The main header runs from the SOC marker to the first tile-part (SOT).
		int saved = streamReader.GetPosition();
		streamReader.Seek(streamDictionary.expectedLength + 2);
		short marker;
		while ((marker = streamReader.ReadInt16()) != -112)
		{
			int start = streamReader.GetPosition();
			int length = (ushort)streamReader.ReadInt16();
			if (marker == -175)
			{
				streamReader.Seek(start + 36);
				int count = (ushort)streamReader.ReadInt16();
				subX = new int[count];
				subY = new int[count];
				for (int c = 0; c < count; c++)
				{
					streamReader.ReadByte();
					subX[c] = streamReader.ReadByte();
					subY[c] = streamReader.ReadByte();
				}
			}
			else
			{
				ReadSegment(-1, marker);
			}
			streamReader.Seek(start + length);
		}
		streamReader.Seek(saved);
	}

	/// <summary>
	/// Reads a COD or COC segment of the main header (tile -1) or of a tile-part header; the reader
	/// stands after the segment's length. POC, PPM and PPT are noted, as packets then can't be
	/// read; other segments are left alone.
	/// </summary>
	internal void ReadSegment(int tile, short marker)
	{
		unreadable |= marker == -161 || marker == -160 || marker == -159;
		if (marker != -174 && marker != -173)
		{
			return;
		}
		BitStream s = streamReader;
		int component = -1;
		Style style;
		int flags;
		if (marker == -174)
		{
			flags = s.ReadByte();
			style = new Style { Sop = (flags & 2) != 0, Eph = (flags & 4) != 0, Order = s.ReadByte() };
			style.Layers = (ushort)s.ReadInt16();
			s.ReadByte();
		}
		else
		{
			component = subX.Length < 257 ? s.ReadByte() : (ushort)s.ReadInt16();
			flags = s.ReadByte();
			style = (Find(tile, -1) ?? Find(-1, -1) ?? new Style()).Copy();
		}
		style.Levels = s.ReadByte();
		style.BlockWidth = s.ReadByte() + 2;
		style.BlockHeight = s.ReadByte() + 2;
		style.BlockStyle = s.ReadByte();
		// The wavelet transform (5/3 or 9/7) does not change the packets.
		s.ReadByte();
		style.PrecinctWidth = new int[style.Levels + 1];
		style.PrecinctHeight = new int[style.Levels + 1];
		for (int r = 0; r <= style.Levels; r++)
		{
			// Without precinct sizes every resolution level is one precinct of 2^15.
			int size = (flags & 1) != 0 ? s.ReadByte() : 0xFF;
			style.PrecinctWidth[r] = size & 15;
			style.PrecinctHeight[r] = size >> 4;
		}
		styles[Key(tile, component)] = style;
		if (tile < 0 && component < 0)
		{
			file.ColorBuffer.SetDefault((object)style.Levels);
			file.DepthBuffer.SetDefault((object)style.Layers);
			file.MaskBuffer.SetDefault((object)style.Order);
		}
		else if (tile < 0)
		{
			file.ColorBuffer.SetComponentDefault(component, (object)style.Levels);
		}
		else if (component < 0)
		{
			file.ColorBuffer.SetTileDefault(tile, style.Levels);
			file.DepthBuffer.SetTileDefault(tile, style.Layers);
			file.MaskBuffer.SetTileDefault(tile, style.Order);
		}
		else
		{
			file.ColorBuffer.SetCellValue(tile, component, style.Levels);
		}
	}

	private static long Key(int tile, int component) => ((long)(tile + 1) << 20) | (long)(component + 1);

	private Style Find(int tile, int component)
	{
		Style style;
		return styles.TryGetValue(Key(tile, component), out style) ? style : null;
	}

	/// <summary>The coding style of a tile-component: tile-part COC, tile-part COD, main COC, main COD.</summary>
	private Style ComponentStyle(int tile, int component) => Find(tile, component) ?? Find(tile, -1) ?? Find(-1, component) ?? Find(-1, -1);

	/// <summary>The tile-wide style (progression, layers, SOP, EPH): tile-part COD, else main COD.</summary>
	private Style TileStyle(int tile) => Find(tile, -1) ?? Find(-1, -1);

	/// <summary>The number of quality layers of a tile.</summary>
	internal int GetLayers(int tile) => TileStyle(tile).Layers;

	/// <summary>The number of code-block columns of a subband (band 0 LL, 1 HL, 2 LH, 3 HH).</summary>
	internal int GetBlockColumns(int tile, int component, int level, int band) => Layout(tile)[component][level].Bands[level == 0 ? 0 : band - 1].Columns;

	private static int Ceil(int value, int shift) => value >= 0 ? (value + (1 << shift) - 1) >> shift : -((-value) >> shift);

	/// <summary>
	/// The resolution levels, subbands, precincts and code-blocks of each component of a tile
	/// (B.5 to B.7), made once per tile.
	/// </summary>
	private Level[][] Layout(int tile)
	{
		Level[][] result;
		if (layouts.TryGetValue(tile, out result))
		{
			return result;
		}
		DataDecoder d = streamDictionary;
		Coordinate origin = d.GetTileOrigin(null);
		int p = tile % analyzer.Cols, q = tile / analyzer.Cols;
		int tx0 = Math.Max(origin.row + p * d.GetTileWidth(), d.GetImageOffsetX());
		int ty0 = Math.Max(origin.column + q * d.GetTileHeight(), d.GetImageOffsetY());
		int tx1 = Math.Min(origin.row + (p + 1) * d.GetTileWidth(), d.GetImageOffsetX() + d.GetWidth());
		int ty1 = Math.Min(origin.column + (q + 1) * d.GetTileHeight(), d.GetImageOffsetY() + d.GetHeight());
		int layers = GetLayers(tile);
		result = new Level[subX.Length][];
		for (int c = 0; c < subX.Length; c++)
		{
			Style style = ComponentStyle(tile, c);
			int cx0 = (tx0 + subX[c] - 1) / subX[c], cx1 = (tx1 + subX[c] - 1) / subX[c];
			int cy0 = (ty0 + subY[c] - 1) / subY[c], cy1 = (ty1 + subY[c] - 1) / subY[c];
			result[c] = new Level[style.Levels + 1];
			for (int r = 0; r <= style.Levels; r++)
			{
				int down = style.Levels - r;
				int rx0 = Ceil(cx0, down), rx1 = Ceil(cx1, down), ry0 = Ceil(cy0, down), ry1 = Ceil(cy1, down);
				Level level = new Level { PrecinctWidth = style.PrecinctWidth[r], PrecinctHeight = style.PrecinctHeight[r] };
				level.FirstPrecinctX = rx0 >> level.PrecinctWidth;
				level.FirstPrecinctY = ry0 >> level.PrecinctHeight;
				level.PrecinctColumns = rx1 > rx0 ? Ceil(rx1, level.PrecinctWidth) - level.FirstPrecinctX : 0;
				level.PrecinctRows = ry1 > ry0 ? Ceil(ry1, level.PrecinctHeight) - level.FirstPrecinctY : 0;
				int shift = r > 0 ? 1 : 0;
				level.Bands = new Band[r == 0 ? 1 : 3];
				for (int b = 0; b < level.Bands.Length; b++)
				{
					int orientation = r == 0 ? 0 : b + 1;
					int xob = orientation & 1, yob = orientation >> 1;
					int nb = r == 0 ? style.Levels : style.Levels - r + 1;
					int off = nb > 0 ? 1 << (nb - 1) : 0;
					Band band = new Band
					{
						X0 = Ceil(cx0 - off * xob, nb), X1 = Ceil(cx1 - off * xob, nb),
						Y0 = Ceil(cy0 - off * yob, nb), Y1 = Ceil(cy1 - off * yob, nb),
						BlockWidth = Math.Min(style.BlockWidth, level.PrecinctWidth - shift),
						BlockHeight = Math.Min(style.BlockHeight, level.PrecinctHeight - shift)
					};
					band.FirstColumn = band.X0 >> band.BlockWidth;
					band.FirstRow = band.Y0 >> band.BlockHeight;
					band.Columns = band.X1 > band.X0 ? Ceil(band.X1, band.BlockWidth) - band.FirstColumn : 0;
					band.Rows = band.Y1 > band.Y0 ? Ceil(band.Y1, band.BlockHeight) - band.FirstRow : 0;
					band.Blocks = new Frame[band.Columns * band.Rows];
					for (int k = 0; k < band.Blocks.Length; k++)
					{
						int x = (band.FirstColumn + k % band.Columns) << band.BlockWidth, y = (band.FirstRow + k / band.Columns) << band.BlockHeight;
						Frame f = new Frame { X = Math.Max(x, band.X0), Y = Math.Max(y, band.Y0), Passes = new int[layers], Offsets = new int[layers], Lengths = new int[layers], Segments = new int[layers][] };
						f.Width = Math.Min(x + (1 << band.BlockWidth), band.X1) - f.X;
						f.Height = Math.Min(y + (1 << band.BlockHeight), band.Y1) - f.Y;
						band.Blocks[k] = f;
					}
					level.Bands[b] = band;
				}
				level.Precincts = new Precinct[level.PrecinctColumns * level.PrecinctRows];
				for (int n = 0; n < level.Precincts.Length; n++)
				{
					Precinct precinct = new Precinct { Blocks = new int[level.Bands.Length][], Inclusion = new TagTree[level.Bands.Length], ZeroPlanes = new TagTree[level.Bands.Length] };
					precinct.X = Math.Max(tx0, ((level.FirstPrecinctX + n % level.PrecinctColumns) << (level.PrecinctWidth + down)) * subX[c]);
					precinct.Y = Math.Max(ty0, ((level.FirstPrecinctY + n / level.PrecinctColumns) << (level.PrecinctHeight + down)) * subY[c]);
					for (int b = 0; b < level.Bands.Length; b++)
					{
						// The precinct's area in subband coordinates, and the code-blocks in it.
						Band band = level.Bands[b];
						int px = (level.FirstPrecinctX + n % level.PrecinctColumns) << (level.PrecinctWidth - shift);
						int py = (level.FirstPrecinctY + n / level.PrecinctColumns) << (level.PrecinctHeight - shift);
						int bx0 = Math.Max(band.FirstColumn, px >> band.BlockWidth), bx1 = Math.Min(band.FirstColumn + band.Columns, (px + (1 << (level.PrecinctWidth - shift))) >> band.BlockWidth);
						int by0 = Math.Max(band.FirstRow, py >> band.BlockHeight), by1 = Math.Min(band.FirstRow + band.Rows, (py + (1 << (level.PrecinctHeight - shift))) >> band.BlockHeight);
						int w = Math.Max(0, bx1 - bx0), h = Math.Max(0, by1 - by0);
						precinct.Blocks[b] = new int[w * h];
						for (int k = 0; k < w * h; k++)
						{
							precinct.Blocks[b][k] = (by0 + k / w - band.FirstRow) * band.Columns + bx0 + k % w - band.FirstColumn;
						}
						precinct.Inclusion[b] = new TagTree(w, h);
						precinct.ZeroPlanes[b] = new TagTree(w, h);
					}
					level.Precincts[n] = precinct;
				}
				result[c][r] = level;
			}
		}
		layouts[tile] = result;
		return result;
	}

	/// <summary>
	/// Decodes the packets of a tile from its packet data (the data of its tile-parts, joined), up
	/// to limit bytes, and returns the code-blocks by component, resolution level, subband and
	/// block index. bytesPerLayer gets the packet bytes (headers and bodies) of each layer read.
	/// </summary>
	internal Frame[][][][] ReadTile(int tile, byte[] data, int limit, out int[] bytesPerLayer)
	{
		if (unreadable)
		{
			throw new NotSupportedException("Progression changes (POC) and packed packet headers (PPM, PPT) are not read");
		}
		Level[][] layout = Layout(tile);
		Style tileStyle = TileStyle(tile);
		bytesPerLayer = new int[tileStyle.Layers];
		List<int[]> packets = new List<int[]>();
		for (int c = 0; c < layout.Length; c++)
		{
			for (int r = 0; r < layout[c].Length; r++)
			{
				Level level = layout[c][r];
				for (int n = 0; n < level.Precincts.Length; n++)
				{
					for (int l = 0; l < tileStyle.Layers; l++)
					{
						packets.Add(SortKey(tileStyle.Order, l, r, c, n, level.Precincts[n].X, level.Precincts[n].Y));
					}
				}
			}
		}
		packets.Sort(CompareKeys);
		BitReader reader = new BitReader(data, Math.Min(limit, data.Length));
		foreach (int[] key in packets)
		{
			int l = key[5], r = key[6], c = key[7], n = key[8];
			int start = reader.Position;
			if (!ReadPacket(reader, tileStyle, layout[c][r], ComponentStyle(tile, c), l, n))
			{
				break;
			}
			bytesPerLayer[l] += reader.Position - start;
		}
		Frame[][][][] frames = new Frame[layout.Length][][][];
		for (int c = 0; c < layout.Length; c++)
		{
			frames[c] = new Frame[layout[c].Length][][];
			for (int r = 0; r < layout[c].Length; r++)
			{
				frames[c][r] = new Frame[4][];
				for (int b = 0; b < layout[c][r].Bands.Length; b++)
				{
					frames[c][r][r == 0 ? 0 : b + 1] = layout[c][r].Bands[b].Blocks;
				}
			}
		}
		return frames;
	}

	/// <summary>
	/// The order of a packet in the progression (B.12.1): five sort values, then layer, level,
	/// component and precinct. LRCP 0, RLCP 1, RPCL 2, PCRL 3, CPRL 4.
	/// </summary>
	private static int[] SortKey(int order, int l, int r, int c, int n, int x, int y)
	{
		switch (order)
		{
			case 0: return new[] { l, r, c, n, 0, l, r, c, n };
			case 1: return new[] { r, l, c, n, 0, l, r, c, n };
			case 2: return new[] { r, y, x, c, l, l, r, c, n };
			case 3: return new[] { y, x, c, r, l, l, r, c, n };
			case 4: return new[] { c, y, x, r, l, l, r, c, n };
		}
		throw new InvalidDataException("Unknown progression order " + order);
	}

	private static int CompareKeys(int[] a, int[] b)
	{
		for (int i = 0; i < a.Length; i++)
		{
			if (a[i] != b[i])
			{
				return a[i].CompareTo(b[i]);
			}
		}
		return 0;
	}

	/// <summary>
	/// Reads one packet (B.10): its header, then the positions of the included code-blocks' data
	/// in its body. Returns false when the packet's body runs past the end of the data.
	/// </summary>
	private bool ReadPacket(BitReader reader, Style tileStyle, Level level, Style style, int layer, int precinctIndex)
	{
		if (tileStyle.Sop && reader.Peek(0) == 0xFF && reader.Peek(1) == 0x91)
		{
			reader.Skip(6);
		}
		List<Frame> included = new List<Frame>();
		try
		{
			if (reader.ReadBit() == 1)
			{
				Precinct precinct = level.Precincts[precinctIndex];
				for (int b = 0; b < level.Bands.Length; b++)
				{
					int[] blocks = precinct.Blocks[b];
					for (int k = 0; k < blocks.Length; k++)
					{
						Frame f = level.Bands[b].Blocks[blocks[k]];
						bool first = f.ZeroPlanes < 0;
						if (first ? !precinct.Inclusion[b].Decode(reader, k, layer + 1) : reader.ReadBit() == 0)
						{
							continue;
						}
						if (first)
						{
							int threshold = 1;
							while (!precinct.ZeroPlanes[b].Decode(reader, k, threshold))
							{
								threshold++;
							}
							f.ZeroPlanes = precinct.ZeroPlanes[b].Value(k);
						}
						int passes = ReadPassCount(reader);
						while (reader.ReadBit() == 1)
						{
							f.Lblock++;
						}
						int done = 0;
						for (int l = 0; l < layer; l++)
						{
							done += f.Passes[l];
						}
						List<int> segments = new List<int>();
						for (int left = passes; left > 0;)
						{
							int take = Math.Min(left, SegmentRoom(style.BlockStyle, done));
							segments.Add(reader.ReadBits(f.Lblock + Log2(take)));
							done += take;
							left -= take;
						}
						f.Passes[layer] = passes;
						f.Segments[layer] = segments.Count > 1 ? segments.ToArray() : null;
						foreach (int length in segments)
						{
							f.Lengths[layer] += length;
						}
						included.Add(f);
					}
				}
			}
			reader.Align();
		}
		catch (EndOfStreamException)
		{
			Drop(included, layer);
			return false;
		}
		if (tileStyle.Eph && reader.Peek(0) == 0xFF && reader.Peek(1) == 0x92)
		{
			reader.Skip(2);
		}
		foreach (Frame f in included)
		{
			f.Offsets[layer] = reader.Position;
			if (reader.Position + f.Lengths[layer] > reader.Limit)
			{
				Drop(included, layer);
				return false;
			}
			reader.Skip(f.Lengths[layer]);
		}
		return true;
	}

	/// <summary>
	/// The codeword-segment lengths of a code-block's data in layers first to last - 1, or null
	/// when the data is one segment: a layer's first piece continues the segment before it unless
	/// a segment ends there.
	/// </summary>
	internal int[] GetSegments(int tile, int component, Frame f, int first, int last)
	{
		int style = ComponentStyle(tile, component).BlockStyle;
		List<int> result = new List<int>();
		int done = 0;
		for (int l = 0; l < last; l++)
		{
			int[] pieces = f.Segments[l] ?? new[] { f.Lengths[l] };
			for (int i = 0; l >= first && f.Passes[l] > 0 && i < pieces.Length; i++)
			{
				bool starts = (style & 4) != 0 || done == 0 || ((style & 1) != 0 && done >= 10 && (done - 10) % 3 != 1);
				if (i == 0 && result.Count > 0 && !starts)
				{
					result[result.Count - 1] += pieces[0];
				}
				else
				{
					result.Add(pieces[i]);
				}
			}
			done += f.Passes[l];
		}
		return result.Count > 1 ? result.ToArray() : null;
	}

	/// <summary>
	/// A packet cut off by the end of the data (or the byte budget) adds nothing to its code-blocks.
	/// </summary>
	private static void Drop(List<Frame> included, int layer)
	{
		foreach (Frame f in included)
		{
			f.Passes[layer] = 0;
			f.Lengths[layer] = 0;
			f.Segments[layer] = null;
		}
	}

	/// <summary>The number of coding passes (Table B.4).</summary>
	private static int ReadPassCount(BitReader reader)
	{
		if (reader.ReadBit() == 0)
		{
			return 1;
		}
		if (reader.ReadBit() == 0)
		{
			return 2;
		}
		int value = reader.ReadBits(2);
		if (value < 3)
		{
			return 3 + value;
		}
		value = reader.ReadBits(5);
		return value < 31 ? 6 + value : 37 + reader.ReadBits(7);
	}

	/// <summary>
	/// How many passes, starting after done passes, the current codeword segment can still take:
	/// one per pass with termination on each pass (style bit 4); with arithmetic-coding bypass
	/// (style bit 1) the first ten passes, then raw segments of two passes and one cleanup pass;
	/// otherwise all of them.
	/// </summary>
	private static int SegmentRoom(int blockStyle, int done)
	{
		if ((blockStyle & 4) != 0)
		{
			return 1;
		}
		if ((blockStyle & 1) == 0)
		{
			return int.MaxValue;
		}
		if (done < 10)
		{
			return 10 - done;
		}
		return (done - 10) % 3 == 0 ? 2 : 1;
	}

	private static int Log2(int value)
	{
		int result = 0;
		while ((value >>= 1) != 0)
		{
			result++;
		}
		return result;
	}

	/// <summary>
	/// Reads packet header bits, most significant first; after a 0xFF byte the next byte carries
	/// seven bits (bit stuffing, B.10.1).
	/// </summary>
	private sealed class BitReader
	{
		private readonly byte[] data;
		internal readonly int Limit;
		internal int Position;
		private int current, bits;

		internal BitReader(byte[] data, int limit)
		{
			this.data = data;
			Limit = limit;
		}

		internal int Peek(int offset) => Position + offset < Limit ? data[Position + offset] : -1;

		internal void Skip(int count) => Position += count;

		internal int ReadBit()
		{
			if (bits == 0)
			{
				if (Position >= Limit)
				{
					throw new EndOfStreamException();
				}
				bits = current == 0xFF ? 7 : 8;
				current = data[Position++];
			}
			bits--;
			return (current >> bits) & 1;
		}

		internal int ReadBits(int count)
		{
			int value = 0;
			while (count-- > 0)
			{
				value = value << 1 | ReadBit();
			}
			return value;
		}

		/// <summary>Ends the header on a byte boundary; a header may not end on 0xFF, so one more byte follows it.</summary>
		internal void Align()
		{
			if (current == 0xFF)
			{
				bits = 0;
				current = 0;
				Position++;
			}
			bits = 0;
			current = 0;
		}
	}

	/// <summary>
	/// A tag tree (B.10.2) over the code-blocks of one precinct and subband: each node holds the
	/// smallest value of the leaves below it, coded against rising thresholds.
	/// </summary>
	private sealed class TagTree
	{
		private readonly int[] parents, values, lows;
		private readonly int leaves;

		internal TagTree(int width, int height)
		{
			List<int> parentList = new List<int>();
			int start = 0;
			leaves = width * height;
			while (true)
			{
				int w = (width + 1) / 2, h = (height + 1) / 2, next = start + width * height;
				bool root = width * height <= 1;
				for (int i = 0; i < width * height; i++)
				{
					parentList.Add(root ? -1 : next + (i / width / 2) * w + (i % width) / 2);
				}
				if (root)
				{
					break;
				}
				start = next;
				width = w;
				height = h;
			}
			parents = parentList.ToArray();
			values = new int[parents.Length];
			lows = new int[parents.Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = int.MaxValue;
			}
		}

		internal int Value(int leaf) => values[leaf];

		/// <summary>Reads bits until it is known whether the leaf's value is below threshold.</summary>
		internal bool Decode(BitReader reader, int leaf, int threshold)
		{
			Stack<int> path = new Stack<int>();
			for (int node = leaf; node >= 0; node = parents[node])
			{
				path.Push(node);
			}
			int low = 0;
			while (path.Count > 0)
			{
				int node = path.Pop();
				if (low > lows[node])
				{
					lows[node] = low;
				}
				else
				{
					low = lows[node];
				}
				while (low < threshold && low < values[node])
				{
					if (reader.ReadBit() == 1)
					{
						values[node] = low;
					}
					else
					{
						low++;
					}
				}
				lows[node] = low;
			}
			return values[leaf] < threshold;
		}
	}
}
