/*
 * RendererHost: the renderer host bound to one owner, either a DocumentSession or the
 * ExportSettings of an export pass; each of them creates its own host over itself, and
 * GradientBrush3, FontStyleState and StyleState keep a host (held only; no member is read).
 */
internal sealed class RendererHost
{
	private readonly DocumentSession session;

	private readonly ExportSettings settings;

	internal RendererHost(DocumentSession session)
	{
		this.session = session;
	}

	internal RendererHost(ExportSettings settings)
	{
		this.settings = settings;
	}
}
