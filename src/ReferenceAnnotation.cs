/// <summary>
/// View object bound to a source context that records a subset flag and owns its own lookup table
/// and entry set, both created empty for each instance.
/// </summary>
internal sealed class ReferenceAnnotation : ViewBase
{
	private LookupTable3 lookup = new LookupTable3();

	private cet entries = new cet();

	private bool subset;

	/// <summary>
	/// Initializes a new instance of the ReferenceAnnotation class.
	/// </summary>
	/// <param name="context">The source context.</param>
	/// <param name="subset">The subset flag.</param>
	internal ReferenceAnnotation(SourceContext context, bool subset) : base(context)
	{
		this.subset = subset;
	}
}
