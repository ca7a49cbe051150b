/*
 * ISubbandCoefficientSource: the source a TileBuffer (Form.cs, the inverse wavelet transform of the JPEG 2000
 * decoder) reads: the dequantized subband coefficients of the current tile, with the full-resolution
 * geometry (ITiledImageSource) and which tile-components use the reversible filter. TileBuffer hands it
 * to its base and casts it to IMultiResolutionImageData for its number of components.
 */

/// <summary>
/// Dequantized subband coefficients of a tiled image.
/// </summary>
internal interface ISubbandCoefficientSource : ITiledImageSource
{
	/// <summary>
	/// The index of the tile whose coefficients GetSubband gives.
	/// </summary>
	int GetTileIndex();

	/// <summary>
	/// Whether a tile-component was transformed with the reversible 5/3 filter (else the 9/7).
	/// </summary>
	bool IsReversible(int tile, int component);

	/// <summary>
	/// The number of fractional bits of a component's coefficients (they are fixed-point ints).
	/// </summary>
	int ReadCount(int component);

	/// <summary>
	/// One subband of a component of the current tile: at resolution level 0 band 0 (LL), at level
	/// r &gt; 0 band 1 (HL), 2 (LH) or 3 (HH). Its ints go to block (IntSampleBlock), Count being the first
	/// sample and Length the scan width; the filled block is returned.
	/// </summary>
	SampleBlockBase GetSubband(int component, int level, int band, SampleBlockBase block);
}
