internal partial class LabelControl : TextRendererBase
{
	public LabelControl()
	{
		// gvz() runs only when this instance is not a bqm.
		if (!(this is bqm))
		{
			gvz();
		}
	}

	public LabelControl(string text) : this()
	{
		znf(text);
	}

	/// <summary>
	/// Setup of a label: read-only and not focusable.
	/// </summary>
	private void gvz()
	{
		IsReadOnly = true;
		Focusable = false;
	}
}
