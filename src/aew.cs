/*
 * aew: the base of the bilevel-codec stages (Processor, TextLayoutState, ViewBase); each stage
 * keeps the SourceContext it works on.
 */
internal abstract class aew
{
	protected readonly SourceContext context;

	protected aew(SourceContext context)
	{
		this.context = context;
	}
}
