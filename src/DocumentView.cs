/// <summary>
/// View object that keeps its owner and, on construction, creates its own bpe and bpb, passing this
/// to both.
/// </summary>
internal sealed class DocumentView : qj
{
	internal DocumentView(bpe owner)
	{
		this.owner = owner;
		view = new bpe(this);
		handler = new bpb(this);
	}

	private bpe view;

	private aja handler;

	private bpe owner;

	private RenderContext4 renderContext;

	private SessionContext session;

	private SessionContext parentSession;

	private System.Guid id;
}
