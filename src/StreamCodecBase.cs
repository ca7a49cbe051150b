/*
 * Abstract base for index-driven codecs that transform and convert SampleBlockBase values; subclasses
 * share the segmentCount, segmentSize and segmentTotal counters, which start at zero.
 */
using System;

internal abstract class StreamCodecBase : ITiledImageSource, IImageGeometry
{
	internal int segmentCount;

	internal int segmentSize;

	internal int segmentTotal;

	public abstract void Reset();

	public abstract bool TryAdvance(int count);

	public abstract int ReadCount(int index);

	public abstract SampleBlockBase Transform(SampleBlockBase record, int index);

	public abstract int ComputeOffset(int index);

	public abstract SampleBlockBase Convert(SampleBlockBase record, int index);

	/// <summary>
	/// The image geometry (IImageGeometry and ITiledImageSource) comes from each codec.
	/// </summary>
	public abstract int GetWidth();

	public abstract int GetHeight();

	public abstract int GetTileWidth(int component);

	public abstract int GetTileHeight(int component);

	public abstract int GetPaddingX(int component);

	public abstract int GetPaddingY(int component);

	public abstract int GetComponentCount();

	public abstract int GetDimensionCount();

	public abstract int GetOriginX();

	public abstract int GetOriginY();
}
