/// <summary>
/// Page renderer with a view host, a float transform, bounds and a saved state.
/// </summary>
internal sealed class PageRenderer2 : PageRendererBase
{
	private ViewHost viewHost;

	private float[] transform;

	private Rect bounds;

	private CopyableState savedState;
}
