/*
 * The drawing surface of one page or template that public canvases, sections and the renderers
 * draw on; it reports the size of the area it covers.
 */
internal interface IPdfCanvas
{
	/// <summary>
	/// The size of the canvas in points.
	/// </summary>
	AssetIndex GetSize();
}
