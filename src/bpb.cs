/*
 * bpb: the handler a DocumentView creates over itself (handler = new bpb(this)); it keeps the view
 * it handles. No caller reads a member of it yet.
 */
internal sealed class bpb : aja
{
	private readonly DocumentView view;

	internal bpb(DocumentView view)
	{
		this.view = view;
	}
}
