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
}
