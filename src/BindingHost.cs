internal sealed partial class BindingHost : LineTextSource
{
	private TextSource source;

	/// <summary>
	/// Both constructors store the text source through SetSource, and the second also passes the
	/// lines to the base.
	/// </summary>
	public BindingHost(TextSource textSource)
	{
		SetSource(textSource);
	}

	public BindingHost(TextLineCollection lines, TextSource textSource)
		: base(lines)
	{
		SetSource(textSource);
	}

	private void SetSource(TextSource value)
	{
		source = value;
	}
}
