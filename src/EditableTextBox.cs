internal sealed partial class EditableTextBox : TextRendererBase
{
	public EditableTextBox()
	{
		gtc();
	}

	public EditableTextBox(string text) : this()
	{
		// Chains to the parameterless constructor, so gtc() runs before SetText sets the text.
		SetText(text);
	}

	/// <summary>
	/// Setup of an editable box: it takes focus and is neither read-only nor locked.
	/// </summary>
	private void gtc()
	{
		Focusable = true;
		IsReadOnly = false;
		IsLocked = false;
	}
}
