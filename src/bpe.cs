/*
 * bpe: the view part a DocumentView creates over itself (new bpe(this)) and, for a child view, the
 * owner it is given. It keeps the DocumentView it belongs to; no caller reads a member of it yet.
 */
internal sealed class bpe
{
	private readonly DocumentView view;

	internal bpe(DocumentView view)
	{
		this.view = view;
	}
}
