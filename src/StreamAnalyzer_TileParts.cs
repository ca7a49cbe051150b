/*
 * StreamAnalyzer, its tile-part and code-block side: ReadPacketHeader reads the header of one
 * tile-part (SOT to SOD, ISO/IEC 15444-1 A.4), BuildIndex decodes every tile's packet headers
 * through the DecodeContext and keeps, tile by tile and layer by layer, the packets that fit the
 * byte budget, and ProcessTile hands out one code-block's data of the current tile.
 */
using System;
using System.IO;

internal sealed partial class StreamAnalyzer
{
	/// <summary>Per tile: the layers kept (all of them unless BuildIndex cut them to the budget).</summary>
	private int[] keptLayers;

	/// <summary>Per tile: the packet data of its tile-parts, joined.</summary>
	private byte[][] tileData;

	/// <summary>
	/// Reads the header of the tile-part at the reader: SOT (tile index, tile-part length, index and
	/// count), then the marker segments up to SOD, whose COD and COC segments go to the context.
	/// The tile-part's length goes to packetLengths, its index to layers and the tile's tile-part
	/// count to firstPackets. Returns the tile index; at the end-of-code-stream marker it sets
	/// stopped. The reader is left on the tile-part's first packet.
	/// </summary>
	private int ReadPacketHeader()
	{
		short marker = reader.ReadInt16();
		if (marker == -39)
		{
			stopped = true;
			return 0;
		}
		if (marker != -112)
		{
			throw new InvalidDataException("No tile-part at " + (reader.GetPosition() - 2));
		}
		reader.ReadInt16();
		int tile = (ushort)reader.ReadInt16();
		int length = (ushort)reader.ReadInt16() << 16 | (ushort)reader.ReadInt16();
		int partIndex = reader.ReadByte();
		int partCount = reader.ReadByte();
		if (tile >= Total)
		{
			throw new InvalidDataException("Tile index " + tile + " out of range");
		}
		// A length of 0 means the tile-part runs to the end-of-code-stream marker.
		singlePass = length == 0;
		int part = packetCounts[tile];
		if (packetLengths[tile] == null || packetLengths[tile].Length <= part)
		{
			int size = Math.Max(partCount, part + 1);
			Array.Resize(ref packetLengths[tile], size);
			Array.Resize(ref packetEnds[tile], size);
			Array.Resize(ref bodyLengths[tile], size);
			Array.Resize(ref layers[tile], size);
		}
		// The scan counts one tile-part per tile until a tile's first tile-part tells how many it has;
		// a tile whose count is not given keeps the scan going to the end of the code stream.
		if (partCount == 0)
		{
			remaining++;
		}
		else if (part == 0)
		{
			remaining += partCount - 1;
		}
		firstPackets[tile] = partCount;
		layers[tile][part] = partIndex;
		packetLengths[tile][part] = length;
		while ((marker = reader.ReadInt16()) != -109)
		{
			int start = reader.GetPosition();
			int segment = (ushort)reader.ReadInt16();
			Context.ReadSegment(tile, marker);
			reader.Seek(start + segment);
		}
		return tile;
	}

	/// <summary>
	/// The packet data of a tile: the bytes of each tile-part read, from its first packet to its
	/// end. Tiles are decoded once; in truncation mode up to the tile's byte allowance.
	/// </summary>
	private Frame[][][][] ReadTile(int tile, out int[] bytesPerLayer)
	{
		if (frames == null)
		{
			frames = new Frame[Total][][][][];
			tileData = new byte[Total][];
			keptLayers = new int[Total];
		}
		bytesPerLayer = null;
		if (frames[tile] != null)
		{
			return frames[tile];
		}
		int saved = reader.GetPosition();
		System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();
		for (int part = 0; packetEnds[tile] != null && part < packetEnds[tile].Length; part++)
		{
			int first = packetEnds[tile][part];
			int end = Math.Min(first - bodyLengths[tile][part] + packetLengths[tile][part], reader.GetLength());
			if (first == 0 || first >= end)
			{
				continue;
			}
			reader.Seek(first);
			while (reader.GetPosition() < end)
			{
				data.Add((byte)reader.ReadByte());
			}
		}
		reader.Seek(saved);
		tileData[tile] = data.ToArray();
		frames[tile] = Context.ReadTile(tile, tileData[tile], packedHeaders ? skippedLengths[tile] : int.MaxValue, out bytesPerLayer);
		keptLayers[tile] = Context.GetLayers(tile);
		if (targetLevel > 0 && targetLevel < keptLayers[tile])
		{
			keptLayers[tile] = targetLevel;
		}
		return frames[tile];
	}

	/// <summary>
	/// Without truncation, decodes the packet headers of every tile and spends the byte budget
	/// (Pass, less the header bytes already counted in Stage) layer by layer over the tiles: the
	/// first layer of a tile that no longer fits, and every later one, is dropped, and so is that
	/// layer of the tiles after it. skippedLengths gets the packet bytes kept per tile.
	/// </summary>
	private void BuildIndex()
	{
		int[][] bytes = new int[Total][];
		int layerCount = 0;
		for (int t = 0; t < Total; t++)
		{
			ReadTile(t, out bytes[t]);
			layerCount = Math.Max(layerCount, keptLayers[t]);
		}
		bool full = false;
		for (int l = 0; l < layerCount && !full; l++)
		{
			for (int t = 0; t < Total; t++)
			{
				if (l >= keptLayers[t])
				{
					continue;
				}
				if (full || Stage + bytes[t][l] > Pass)
				{
					full = true;
					keptLayers[t] = l;
					continue;
				}
				Stage += bytes[t][l];
				skippedLengths[t] += bytes[t][l];
			}
		}
	}

	/// <summary>
	/// One code-block of the current tile (currentIndex): component, code-block row and column in
	/// its subband, the subband (node.nodeIndex is its resolution level times 4 plus its band: 0
	/// LL, 1 HL, 2 LH, 3 HH), the first layer and the number of layers (-1 for all kept). The block
	/// gets its indexes (Row, Column), missing bit-planes (MissingBitPlanes), place in the subband (Health,
	/// MaxHealth) and size (Level, Experience), data (Data) and its length (Gold), coding passes
	/// (Score), layers that added passes (Kills), whether later layers hold more (IsAlive), the
	/// passes before its first one (Deaths) and, when the data has several codeword segments, their
	/// lengths (Samples).
	/// </summary>
	public override CodedCodeBlock ProcessTile(int component, int row, int column, TreeNode node, int firstLayer, int layerCount, CodedCodeBlock block)
	{
		int[] unused;
		Frame[][][][] tile = ReadTile(currentIndex, out unused);
		int level = node.nodeIndex >> 2, band = node.nodeIndex & 3;
		Frame f = tile[component][level][band][row * Context.GetBlockColumns(currentIndex, component, level, band) + column];
		int last = layerCount < 0 ? keptLayers[currentIndex] : Math.Min(keptLayers[currentIndex], firstLayer + layerCount);
		block = block ?? new CodedCodeBlock();
		block.Row = row;
		block.Column = column;
		block.MissingBitPlanes = Math.Max(f.ZeroPlanes, 0);
		block.Health = f.X;
		block.MaxHealth = f.Y;
		block.Level = f.Width;
		block.Experience = f.Height;
		block.Deaths = 0;
		block.Score = 0;
		block.Kills = 0;
		block.Gold = 0;
		for (int l = 0; l < last; l++)
		{
			if (l < firstLayer)
			{
				block.Deaths += f.Passes[l];
				continue;
			}
			block.Score += f.Passes[l];
			block.Gold += f.Lengths[l];
			block.Kills += f.Passes[l] > 0 ? 1 : 0;
		}
		block.IsAlive = false;
		for (int l = last; l < f.Passes.Length; l++)
		{
			block.IsAlive |= f.Passes[l] > 0;
		}
		block.Data = new byte[block.Gold];
		int at = 0;
		for (int l = firstLayer; l < last; l++)
		{
			Array.Copy(tileData[currentIndex], f.Offsets[l], block.Data, at, f.Lengths[l]);
			at += f.Lengths[l];
		}
		block.Samples = Context.GetSegments(currentIndex, component, f, firstLayer, last);
		return block;
	}
}
