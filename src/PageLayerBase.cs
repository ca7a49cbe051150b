/*
 * PageLayerBase: the base of a layer drawn over an area of a page (LayerSettings). It keeps the
 * area and the page it belongs to. The JPEG 2000 tile layer keeps the name LayerBase.
 */

/// <summary>
/// A layer over an area of a page.
/// </summary>
internal abstract class PageLayerBase
{
	private readonly Rect bounds;

	private readonly ViewHost host;

	internal PageLayerBase(Rect bounds, ViewHost host)
	{
		this.bounds = bounds;
		this.host = host;
	}
}
