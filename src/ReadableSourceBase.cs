/*
 * Readable source that is both a LayoutElement and an ImageReader3, leaving ReadCount, Transform
 * and Convert to subclasses.
 */
using System;

internal abstract class ReadableSourceBase : LayoutElement, ImageReader3, IMarkup
{
	/// <summary>
	/// The context is the container the source reads under (a Container2).
	/// </summary>
	protected ReadableSourceBase(RenderContext2 context, RenderTargetSet targets) : base((Container2)context, targets)
	{
	}

	public abstract int ReadCount(int index);

	public abstract StatusRecord Transform(StatusRecord record, int index);

	public abstract StatusRecord Convert(StatusRecord record, int index);

	/// <summary>
	/// Tile count and origin (ImageReader3) come from each source.
	/// </summary>
	public abstract int GetComponentCount();

	public abstract int GetDimensionCount();

	public abstract int GetOriginX();

	public abstract int GetOriginY();
}
