/// <summary>
/// Base for a laid-out span under a parent container. Length is read from the target's ColorBuffer
/// at construction (the fewest decomposition levels of any tile-component) and start (the resolution
/// level decoded) is 0 until a stage's Paint sets it. Subclasses supply range tests and stepping to
/// the next or previous index.
/// </summary>
internal abstract class LayoutElement : IPaintable, IRenderable, IImageGeometry
{
	internal RenderTargetSet document;

	internal IMultiResolutionImageData parent;

	internal int start;

	internal int length;

	internal LayoutElement(IMultiResolutionImageData owner, RenderTargetSet target)
	{
		parent = owner;
		document = target;
		length = target.ColorBuffer.GetCount();
	}

	public abstract bool IsInRange(int first, int last);

	public abstract int GetNext(int index);

	public abstract int GetPrevious(int index);

	/// <summary>
	/// The resolution level to decode (IPaintable) and the image geometry (IImageGeometry) come from each
	/// stage.
	/// </summary>
	public abstract void Paint(int pageIndex);

	public abstract int GetWidth();

	public abstract int GetHeight();

	public abstract int GetTileWidth(int component);

	public abstract int GetTileHeight(int component);

	public abstract int GetPaddingX(int component);

	public abstract int GetPaddingY(int component);
}
