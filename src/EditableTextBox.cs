internal sealed partial class EditableTextBox : TextRendererBase
{
	public EditableTextBox()
	{
		ApplyDefaults();
	}

	public EditableTextBox(string text) : this()
	{
		// Chains to the parameterless constructor, so ApplyDefaults() runs before SetText sets the text.
		SetText(text);
	}

	/// <summary>
	/// Setup of an editable box: it takes focus and is neither read-only nor locked.
	/// </summary>
	private void ApplyDefaults()
	{
		Focusable = true;
		IsReadOnly = false;
		IsLocked = false;
	}
}
