/*
 * Readable source that is both a LayoutElement and an ITiledImageSource, leaving ReadCount, Transform
 * and Convert to subclasses.
 */
using System;

internal abstract class ReadableSourceBase : LayoutElement, ITiledImageSource, IImageGeometry
{
	/// <summary>
	/// The context is the container the source reads under (a IMultiResolutionImageData).
	/// </summary>
	protected ReadableSourceBase(ISubbandCoefficientSource context, RenderTargetSet targets) : base((IMultiResolutionImageData)context, targets)
	{
	}

	public abstract int ReadCount(int index);

	public abstract SampleBlockBase Transform(SampleBlockBase record, int index);

	public abstract SampleBlockBase Convert(SampleBlockBase record, int index);

	/// <summary>
	/// Tile count and origin (ITiledImageSource) come from each source.
	/// </summary>
	public abstract int GetComponentCount();

	public abstract int GetDimensionCount();

	public abstract int GetOriginX();

	public abstract int GetOriginY();
}
