internal sealed partial class TextStyle
{
	/// <summary>
	/// Runs the parameterless constructor first and then overrides the size.
	/// </summary>
	internal TextStyle(float size) : this()
	{
		this.fontSize = size;
	}

	/// <summary>
	/// Does not chain to another constructor; the size defaults to 10.
	/// </summary>
	public TextStyle(string name)
	{
		this.fontName = name;
		this.fontSize = 10f;
	}

	private float fontSize;

	private LayoutData layoutData;

	private string fontName;

	internal bool IsEnabled;

	internal FontSource Layout;

	/// <summary>
	/// A style with no font name yet, at the default size of 10.
	/// </summary>
	internal TextStyle()
	{
		this.fontSize = 10f;
	}
}
