/*
 * Frame: one code-block of the five-level frame array of a StreamAnalyzer (tile, component,
 * resolution level, subband, code-block): its place in the subband, its zero bit-planes, and per
 * quality layer the coding passes and where its data lies in the tile's packet data.
 */
internal sealed class Frame
{
	/// <summary>The code-block's upper-left corner and size, in subband coordinates.</summary>
	internal int X, Y, Width, Height;

	/// <summary>The missing most significant bit-planes, or -1 while no packet has included it.</summary>
	internal int ZeroPlanes = -1;

	/// <summary>The bit count of the length fields (Lblock), 3 at first inclusion.</summary>
	internal int Lblock = 3;

	/// <summary>Per layer: the coding passes, the data offset in the tile data and the data length.</summary>
	internal int[] Passes, Offsets, Lengths;

	/// <summary>Per layer: the codeword-segment lengths when the layer's data has more than one segment.</summary>
	internal int[][] Segments;
}
