/// <summary>
/// Paintable item that draws itself for a given page index.
/// </summary>
internal interface IPaintable : IRenderable, IImageGeometry
{
	void Paint(int pageIndex);
}
