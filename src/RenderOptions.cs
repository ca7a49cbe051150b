/// <summary>
/// Render options holding layout data and a float scale; the nested RenderTarget groups a view, its
/// bounds, visibility, title and clip bounds.
/// </summary>
internal sealed class RenderOptions : ConfigSource
{
	private struct RenderTarget
	{
		public ViewHost view;

		public Rect viewBounds;

		public bool isVisible;

		public string title;

		public Rect clipBounds;
	}

	private LayoutData layoutData;

	private float scale;
}
