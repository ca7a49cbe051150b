internal partial class LabelControl : TextRendererBase
{
	public LabelControl()
	{
		// InitializeLabel() runs only when this instance is not a bqm.
		if (!(this is bqm))
		{
			InitializeLabel();
		}
	}

	public LabelControl(string text) : this()
	{
		SetText(text);
	}

	/// <summary>
	/// Setup of a label: read-only and not focusable.
	/// </summary>
	private void InitializeLabel()
	{
		IsReadOnly = true;
		Focusable = false;
	}
}
