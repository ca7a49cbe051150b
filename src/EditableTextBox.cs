internal sealed partial class EditableTextBox : TextRendererBase
{
	public EditableTextBox()
	{
		gtc();
	}

	public EditableTextBox(string text) : this()
	{
		// Chains to the parameterless constructor, so gtc() runs before znf sets the text.
		znf(text);
	}
}
