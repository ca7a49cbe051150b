internal sealed partial class TargetBinding : LineTextSource
{
	private NamedResource uri;
	private bool allow;

	public TargetBinding(TargetReference data)
	{
		// CreateResource turns the TargetReference into a resource first, so all three
		// constructors end with SetResource.
		this.SetResource(CreateResource(data));
	}

	public TargetBinding(NamedResource data)
	{
		this.SetResource(data);
	}

	/// <summary>
	/// Only this constructor passes text lines to the base.
	/// </summary>
	public TargetBinding(TextLineCollection lines, NamedResource data) : base(lines)
	{
		this.SetResource(data);
	}
}
